/*
 * Derives a weir's opening height from the old-style chamber and sill height fields of an external
 * row and writes the difference into the buffer's OpeningHeight field. The caller sets
 * TableImportInfo before each call. ImportWier checks it and both arguments first. It then does
 * nothing when OpeningHeight is mapped directly, when either source field is missing, or when
 * either value is null.
 */
using System;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal class He7OldVersionWeirImporter
    {
        public IFogProjectTableImportInfo TableImportInfo { get; set; }

        public void ImportWier(IFeatureBuffer featureBuffer, IRow externalRow)
        {
            Validate(featureBuffer, externalRow);

            DoImportWeir(featureBuffer, externalRow);
        }

        private void DoImportWeir(IFeatureBuffer featureBuffer, IRow externalRow)
        {
            IFogElement weir = TableImportInfo.FogElement;

            if (weir.InternalName != "Weir")
            {
                throw new Exception("Invalid element");
            }

            // A direct mapping for OpeningHeight takes precedence over the derived value.
            if (TableImportInfo.Map.ContainsKey(weir.Fields.FindESRIName("OpeningHeight")))
            {
                return;
            }

            int kammerhoeheIndex = externalRow.Fields.FindField("Kammerhoehe");
            int schwellenhoeheIndex = externalRow.Fields.FindField("Schwellenhoehe");

            // FindField returns a negative index for an absent field, so rows from sources without
            // these columns are left untouched.
            if (kammerhoeheIndex < 0 || schwellenhoeheIndex < 0)
            {
                return;
            }

            var chamberHeight = FogValuesConverter.ToNullableType<double>(externalRow.get_Value(kammerhoeheIndex));
            var sillHeight = FogValuesConverter.ToNullableType<double>(externalRow.get_Value(schwellenhoeheIndex));

            if (!chamberHeight.HasValue || !sillHeight.HasValue)
            {
                return;
            }

            // Example: Kammerhoehe 2.5 and Schwellenhoehe 0.75 give an opening height of 1.75.
            weir.SetRowValue(featureBuffer, "OpeningHeight", chamberHeight - sillHeight);
        }

        private void Validate(IFeatureBuffer featureBuffer, IRow externalRow)
        {
            if (TableImportInfo == null)
            {
                throw new InvalidOperationException("TableImportInfo is not specified");
            }

            if (featureBuffer == null)
            {
                throw new ArgumentNullException("featureBuffer");
            }

            if (externalRow == null)
            {
                throw new ArgumentNullException("externalRow");
            }
        }
    }
}
