/*
 * Warns when an external area's ManholeId names a manhole that cannot be found or whose
 * NetworkType is neither Storm nor Combined. Validate gets the type from GetManholeSewerType. That
 * method queries the Manhole feature class for the ID and reads NetworkType from the first
 * matching row. It returns null when there is no match.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Validation;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7ExternalAreaCompatibleConnectionPointValidator : FogCustomDependencyValidator
    {
        public He7ExternalAreaCompatibleConnectionPointValidator(IFogProject project) : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();

            DeclareCanValidate("ExternalAreas", "ManholeId");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            if (propertyName == "ManholeId")
            {
                var manholeId = (string)value;
                // A null or empty manhole ID is not checked.
                if (!string.IsNullOrEmpty(manholeId))
                {
                    var manholeSewerType = GetManholeSewerType(manholeId);
                    // Null covers two cases, no row with this ID and a row whose NetworkType is
                    // null, and both get the "does not exist" warning.
                    if (manholeSewerType == null)
                    {
                        // The message template is filled with the manhole label and the ID being
                        // checked.
                        return new FOGValidationResult(string.Format(
                            Resources.MANHOLE_DOES_NOT_EXIST_WARNING_TEMPLATE, Resources.MANHOLE, manholeId),
                            false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                    // Only storm and combined manholes are accepted, and every other network type
                    // gets the sanitary-manhole warning.
                    if (manholeSewerType != HeSewerType.Storm && manholeSewerType != HeSewerType.Combined)
                    {
                        return new FOGValidationResult(Properties.Resources.EXTERNAL_AREA_ASSGNED_TO_SANITARY_MANHOLE,
                            false, FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }
            return base.Validate(sender, propertyName, value, additionalValues);
        }

        private HeSewerType? GetManholeSewerType(string manholeId)
        {
            var manholeElement = Structure["Manhole"];
            // The filter asks only for ManholeID and NetworkType, for rows whose ManholeID equals
            // the given ID.
            var manholeFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(manholeElement, true, false, new[] { "ManholeID", "NetworkType" }),
                FogQueryConstructor.FieldEquals(manholeElement, "ManholeID", manholeId));
            using (FOGCursor manholeCursor = FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureClass, manholeFilter))
            {
                // Returning inside the loop reads just the first matching row, and the using block
                // still disposes the cursor on that return.
                foreach (IRow manholeRow in manholeCursor.Rows)
                {
                    return manholeElement.GetNullableRowValue<HeSewerType>(manholeRow, "NetworkType");
                }
            }
            // Reached only when the cursor returns no rows.
            return null;
        }
    }
}
