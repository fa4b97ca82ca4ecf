/*
 * Copies one longitudinal section configuration object, field by field, into a row of the
 * "LongitudinalSectionConfiguration" table. The constructor resolves that table from the structure
 * and sets the importer's Name from the table's database name, so ElementToImportInto is ready
 * before Assign uses it. Assign writes each value under a column whose name matches the source
 * property. Only the line type and hatch pattern values are converted, to short, before they are
 * stored.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Extran.Data.DataObjects;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using Evdania.Extran.Data.ExtranIO;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using log4net;
using Evdania.Extran.Data.Net;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Import longitudinal section configuration into HE7
    /// </summary>
    internal sealed class He7LongitudinalSectionConfigurationImporter
        :
        He7SingleElementCenteredSectionImporter<EvdaniaLaengsschnittKonfigurationDO>
    {
        /// <summary>
        /// Binds this importer to the structure it imports into: the base constructor receives the
        /// same structure, which is then indexed by table key below.
        /// </summary>
        public He7LongitudinalSectionConfigurationImporter(IFogStructure structure)
            : base(structure)
        {
            // Indexing the structure by key gives the element whose row buffers Assign fills, and
            // every SetRowValue call below goes through it.
            ElementToImportInto = Structure["LongitudinalSectionConfiguration"];

            // The importer's Name reuses the target table's database name rather than a separate
            // label.
            Name = ElementToImportInto.DBName;
        }

        #region Overrides of He7SingleElementCenteredSectionImporter<EvdaniaLaengsschnittKonfigurationDO>
        /// <summary>
        /// Fills the given row buffer from one configuration entity. It copies values only: apart
        /// from the short casts further down there is no validation, defaulting or conversion here,
        /// so whatever the entity holds ends up in the row.
        /// </summary>
        protected override void Assign
            (
                EvdaniaLaengsschnittKonfigurationDO entity,
                IRowBuffer                       row
            )
        {
            // The column names passed to SetRowValue are the entity property names unchanged, so
            // if a column in the target table is renamed, this line must change too.
            ElementToImportInto.SetRowValue(row, "Name",                      entity.Name);
            ElementToImportInto.SetRowValue(row, "SchriftbandEintraege",      entity.SchriftbandEintraege);
            ElementToImportInto.SetRowValue(row, "SchriftbandLangeBez",       entity.SchriftbandLangeBez);
            ElementToImportInto.SetRowValue(row, "LegendNurVerwProfile",      entity.LegendNurVerwProfile);
            // Hatch colours come in pairs, an RGB value and an index value, for the profile, the
            // GL entry and the text band, and both halves of each pair are copied into separate
            // columns.
            ElementToImportInto.SetRowValue(row, "SchraffFarbeProfilRGB",     entity.SchraffFarbeProfilRGB);
            ElementToImportInto.SetRowValue(row, "SchraffFarbeProfilIdx",     entity.SchraffFarbeProfilIdx);
            ElementToImportInto.SetRowValue(row, "SchraffFarbeGLRGB",         entity.SchraffFarbeGLRGB);
            ElementToImportInto.SetRowValue(row, "SchraffFarbeGLIdx",         entity.SchraffFarbeGLIdx);
            ElementToImportInto.SetRowValue(row, "SchraffFarbeSchriftRGB",    entity.SchraffFarbeSchriftRGB);
            ElementToImportInto.SetRowValue(row, "SchraffFarbeSchriftIdx",    entity.SchraffFarbeSchriftIdx);
            ElementToImportInto.SetRowValue(row, "SchraffSchriftband",        entity.SchraffSchriftband);
            ElementToImportInto.SetRowValue(row, "SchraffGL",                 entity.SchraffGL);
            ElementToImportInto.SetRowValue(row, "SchraffProfil",             entity.SchraffProfil);
            ElementToImportInto.SetRowValue(row, "SchraffWasserstandUseGLColor", entity.SchraffWasserstandUseGLColor);
            ElementToImportInto.SetRowValue(row, "SchraffProfilUseElemColor", entity.SchraffProfilUseElemColor);
            // The three alpha percentage values are stored as given, with no clamping to a 0 to
            // 100 range here.
            ElementToImportInto.SetRowValue(row, "SchraffSchriftbandAlphaPcnt", entity.SchraffSchriftbandAlphaPcnt);
            ElementToImportInto.SetRowValue(row, "SchraffGLAlphaPcnt",        entity.SchraffGLAlphaPcnt);
            ElementToImportInto.SetRowValue(row, "SchraffProfilAlphaPcnt",    entity.SchraffProfilAlphaPcnt);
            ElementToImportInto.SetRowValue(row, "ZeichneAnschlusskr",        entity.ZeichneAnschlusskr);
            // The height factor, text height and text width factor are numeric values passed
            // through without scaling or rounding.
            ElementToImportInto.SetRowValue(row, "Hoehenfaktor",              entity.Hoehenfaktor);
            ElementToImportInto.SetRowValue(row, "Texthoehe",                 entity.Texthoehe);
            ElementToImportInto.SetRowValue(row, "TextbreitenFaktor",         entity.TextbreitenFaktor);
            ElementToImportInto.SetRowValue(row, "KurzeWasserstMarken",       entity.KurzeWasserstMarken);
            ElementToImportInto.SetRowValue(row, "UseRohrSimLaenge",          entity.UseRohrSimLaenge);
            ElementToImportInto.SetRowValue(row, "UseDEM",                    entity.UseDEM);
            ElementToImportInto.SetRowValue(row, "ShowAnschlSohle",           entity.ShowAnschlSohle);
            ElementToImportInto.SetRowValue(row, "ShowAnschlProfil",          entity.ShowAnschlProfil);
            ElementToImportInto.SetRowValue(row, "ShowAnschlDurchm",          entity.ShowAnschlDurchm);
            ElementToImportInto.SetRowValue(row, "AnschlFaktor",              entity.AnschlFaktor);
            ElementToImportInto.SetRowValue(row, "DefaultLaengeSBW",          entity.DefaultLaengeSBW);
            ElementToImportInto.SetRowValue(row, "LaengeTextVersteckt",       entity.LaengeTextVersteckt);
            ElementToImportInto.SetRowValue(row, "Schriftart",                entity.Schriftart);
            // The colours of the RL1 to RL4 and RLTW lines are copied directly, and their line
            // types follow in the next block.
            ElementToImportInto.SetRowValue(row, "RL1Farbe",                  entity.RL1Farbe);
            ElementToImportInto.SetRowValue(row, "RL2Farbe",                  entity.RL2Farbe);
            ElementToImportInto.SetRowValue(row, "RL3Farbe",                  entity.RL3Farbe);
            ElementToImportInto.SetRowValue(row, "RL4Farbe",                  entity.RL4Farbe);
            ElementToImportInto.SetRowValue(row, "RLTWFarbe",                 entity.RLTWFarbe);
            // These line type values are cast to short before storing, so the target columns
            // receive 16-bit integers. The two hatch pattern values after them get the same
            // conversion.
            ElementToImportInto.SetRowValue(row, "RL1LineType",               (short)entity.RL1LineType);
            ElementToImportInto.SetRowValue(row, "RL2LineType",               (short)entity.RL2LineType);
            ElementToImportInto.SetRowValue(row, "RL3LineType",               (short)entity.RL3LineType);
            ElementToImportInto.SetRowValue(row, "RL4LineType",               (short)entity.RL4LineType);
            ElementToImportInto.SetRowValue(row, "RLTWLineType",              (short)entity.RLTWLineType);
            ElementToImportInto.SetRowValue(row, "SchraffProfilPattern",      (short)entity.SchraffProfilPattern);
            ElementToImportInto.SetRowValue(row, "SchraffGLPattern",          (short)entity.SchraffGLPattern);

            //LangPunkteMax is ignored
        }

        #endregion
    }
}
