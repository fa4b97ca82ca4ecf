/*
 * Exports special-type cross-sections into SonderprofilDO objects for the HE7 native model.
 * InstantiateCrossSection wraps each row in an He7SpecialCrossSection. Assign and
 * ExportTableValues later cast back to that type, so they depend on this override. The table
 * points are scaled by the profile's total height, which makes the exported shape relative.
 */
using System.Collections.Generic;
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов профилей специального типа.
    /// </summary>
    internal sealed class He7SpecialCrossSectionExporter : He7CrossSectionExporter<SonderprofilDO>
    {
        public He7SpecialCrossSectionExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["SpecialCrossSection"];
        }

        protected override He7CrossSection InstantiateCrossSection(IRowBuffer row)
        {
            return new He7SpecialCrossSection(row, ExportedElement);
        }

        protected override void Assign(SonderprofilDO entity, He7CrossSection crossSection)
        {
            base.Assign(entity, crossSection);
            var specialCrossSection = (He7SpecialCrossSection)crossSection;

            entity.Normiert = specialCrossSection.IsStandardazied;
            // A standardized profile gets a height of 1, whatever the row holds.
            if (specialCrossSection.IsStandardazied)
            {
                entity.Profilhoehe = 1;
            }

            // A null total width falls back to 1. The width is rounded to four decimals, so
            // 2.345678 becomes 2.3457.
            entity.Profilbreite = Math.Round(specialCrossSection.GetTotalWidth() ?? 1, 4);
        }

        protected override void ExportTableValues(He7CrossSection crossSection, List<EvdaniaKeyValuePair<double, double>> table)
        {
            // A null total height falls back to 1, which leaves the points unscaled.
            var totalHeight = ((He7SpecialCrossSection)crossSection).GetTotalHeight() ?? 1;

            foreach (var tablePoint in crossSection.TableValues)
            {
                // Each point becomes (Y/H capped at 1, X/H). With H = 2, the point X = 0.5, Y =
                // 2.4 becomes (1, 0.25).
                table.Add(new EvdaniaKeyValuePair<double, double>(Math.Min(1, tablePoint.Y / totalHeight), tablePoint.X / totalHeight));
            }
        }
    }
}
