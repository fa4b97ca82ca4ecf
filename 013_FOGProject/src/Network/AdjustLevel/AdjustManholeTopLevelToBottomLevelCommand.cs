/*
 * Sets each selected manhole's model top level to its model bottom level plus a fixed height, with
 * no terrain involved. The assignment mode selects rows through a where clause on the top level or
 * its status. A single update cursor reads the bottom level and writes the result in the same
 * pass. Rows with a null bottom level are skipped and counted, so that one warning can be
 * reported.
 */
using System;
using System.Globalization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Common.Properties;

namespace FOG.Project.Network.AdjustLevel
{
    /// <summary>
    /// Adjusts top manhole level to bottom manhole level
    /// Basically finds {bottom_level + manhole_height} and replaces the existing top manhole level 
    /// where needed
    /// </summary>
    class AdjustManholeTopLevelToBottomLevelCommand : StandardLevelAdjusterCommand
    {
        /// <summary>
        /// Added to the bottom level; for bottom 97.0 and height 3.0 the top level written is
        /// 100.0.
        /// </summary>
        private readonly double m_height;

        /// <summary>
        /// Creates a command for adjusting top manhole level to bottom manhole level
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="context"></param>
        /// <param name="mode"></param>
        /// <param name="height"></param>
        public AdjustManholeTopLevelToBottomLevelCommand(IFogStructure structure,
                                                         ApplicationContext context,
                                                         AssignmentMode mode,
                                                         double height)
            : base(structure, context, mode)
        {
            m_height = height;
        }

        /// <summary>
        /// Do it
        /// </summary>
        /// <param name="result"></param>
        /// <param name="progressBar"></param>
        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            var structure = Structure;
            var manholes = structure["Manhole"];
            var featureClass = manholes.ESRIFeatureLayer;
            var idField = manholes.Fields.IDField;
            var modelBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
            var modelTopLevelField = manholes.Fields[structure.Network.ModelTopLevelFieldName];
            var modelTopStatusField = manholes.Fields[structure.Network.ModelTopStatusFieldName];
            var subFields = FogQueryConstructor.MakeFieldsList(manholes,
                                                               true,
                                                               false,
                                                               idField.InternalName,
                                                               modelTopLevelField.InternalName,
                                                               modelTopStatusField.InternalName,
                                                               modelBottomLevelField.InternalName);

            // AssignOnlyToMissingValues picks rows whose top level is null, and
            // UpdateNotMeasuredValues picks rows whose top status is 0; UpdateAllValues and any
            // other mode keep the empty clause.
            string whereClause = String.Empty;
            switch( AssignmentMode )
            {
                case AssignmentMode.AssignOnlyToMissingValues:
                    whereClause = FogQueryConstructor.FieldIsNull(modelTopLevelField.ESRIName);
                    break;

                case AssignmentMode.UpdateNotMeasuredValues:
                    whereClause = FogQueryConstructor.FieldEquals(modelTopStatusField.ESRIName, 0);
                    break;

                case AssignmentMode.UpdateAllValues:
                    break;
            }

            var queryFilter = GdbUtils.CreateQueryFilter(subFields, whereClause);
            // One step per matching row, taken at the start of each loop pass.
            progressBar.Initialize(Resources.MESSAGE_MANHOLE_PROCESSING, GetFeatureCount(featureClass, queryFilter, true));
            using (var cursor = FOGCursor.MakeUpdateCursor(featureClass, queryFilter))
            {
                var setCount = 0;
                var notSetCount = 0;
                foreach (var item in cursor.Features)
                {
                    progressBar.Step();

                    // Read by raw field index and cast with as, so a non-string ID yields null and
                    // the row is skipped without being counted.
                    var id = GdbUtils.GetRowValue(item, idField.ESRIIndex) as string;
                    if (String.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    // A null bottom level becomes NaN, which the next test turns into a skipped
                    // row counted in notSetCount.
                    var bottomlevel = manholes.GetNullableRowValue<double>(item, modelBottomLevelField.InternalName) ?? Double.NaN;
                    if( Double.IsNaN(bottomlevel) )
                    {
                        ++notSetCount;
                        continue;
                    }

                    // Written even when it equals the current top level, so setCount counts every
                    // row with a bottom level rather than only changed ones.
                    var value = bottomlevel + m_height;
                    manholes.SetRowValue(item, modelTopLevelField.InternalName, value);
                    cursor.UpdateCurrent();
                    ++setCount;
                }

                // The null-bottom warning is added once, regardless of how many rows lacked a
                // bottom level.
                if (notSetCount > 0)
                {
                    result.AddIfNotReported(Resources.SOME_BOTTOM_LEVELS_ARE_NULL);
                }

                result.AddIfNotReported(setCount.ToString(CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED);
                // Success is set only when at least one row was written; with none it is left as
                // it was.
                if (setCount > 0)
                {
                    result.Success = true;
                }
            }
        }
    }
}
