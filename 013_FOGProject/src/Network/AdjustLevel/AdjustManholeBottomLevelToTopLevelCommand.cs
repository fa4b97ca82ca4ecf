/*
 * Sets each selected manhole's model bottom level to its model top level minus a fixed height,
 * with no terrain involved. The assignment mode picks the rows through a where clause on the
 * bottom level or its status. A single update cursor reads the top level and writes the result in
 * the same pass. Rows whose top level is null are skipped and counted, so that one warning can be
 * added to the result.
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
    /// Adjusts bottom manhole level to top manhole level
    /// Basically finds {top_level - manhole_height} and replaces the existing bottom manhole level 
    /// where needed
    /// </summary>
    class AdjustManholeBottomLevelToTopLevelCommand : StandardLevelAdjusterCommand
    {
        /// <summary>
        /// Subtracted from the top level; for top 100.0 and height 3.0 the bottom level written is
        /// 97.0.
        /// </summary>
        private readonly double m_height;

        /// <summary>
        /// Creates a command for adjusting bottom manhole level to top manhole level
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="context"></param>
        /// <param name="mode"></param>
        /// <param name="height"></param>
        public AdjustManholeBottomLevelToTopLevelCommand(IFogStructure structure,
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
            var modelBottomStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
            var modelTopLevelField = manholes.Fields[structure.Network.ModelTopLevelFieldName];
            var subFields = FogQueryConstructor.MakeFieldsList(manholes,
                                                               true,
                                                               false,
                                                               idField.InternalName,
                                                               modelTopLevelField.InternalName,
                                                               modelBottomLevelField.InternalName,
                                                               modelBottomStatusField.InternalName);

            // AssignOnlyToMissingValues picks rows whose bottom level is null, and
            // UpdateNotMeasuredValues picks rows whose bottom status is 0; UpdateAllValues and any
            // other mode keep the empty clause.
            string whereClause = String.Empty;
            switch( AssignmentMode )
            {
                case AssignmentMode.AssignOnlyToMissingValues:
                    whereClause = FogQueryConstructor.FieldIsNull(modelBottomLevelField.ESRIName);
                    break;

                case AssignmentMode.UpdateNotMeasuredValues:
                    whereClause = FogQueryConstructor.FieldEquals(modelBottomStatusField.ESRIName, 0);
                    break;

                case AssignmentMode.UpdateAllValues:
                    break;
            }

            var queryFilter = GdbUtils.CreateQueryFilter(subFields, whereClause);
            // One step per row the filter matches, taken at the top of the loop.
            progressBar.Initialize(Resources.MESSAGE_MANHOLE_PROCESSING, GetFeatureCount(featureClass, queryFilter, true));
            using (var cursor = FOGCursor.MakeUpdateCursor(featureClass, queryFilter))
            {
                var setCount = 0;
                var notSetCount = 0;
                foreach (var item in cursor.Features)
                {
                    progressBar.Step();

                    var id = manholes.GetRowValue<string>(item, idField.InternalName);
                    // Rows with a null or empty ID are skipped and appear in neither count.
                    if (String.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    // A null top level becomes NaN, which the next test turns into a skipped,
                    // counted row.
                    var toplevel = manholes.GetNullableRowValue<double>(item, modelTopLevelField.InternalName) ?? Double.NaN;
                    if( Double.IsNaN(toplevel) )
                    {
                        ++notSetCount;
                        continue;
                    }

                    // Written even when it equals the stored bottom level, so setCount counts rows
                    // visited with a top level, not only changed values.
                    var value = toplevel - m_height;
                    manholes.SetRowValue(item, modelBottomLevelField.InternalName, value);
                    cursor.UpdateCurrent();
                    ++setCount;
                }

                // The null-top warning is added once, whatever the number of such rows.
                if (notSetCount > 0)
                {
                    result.AddIfNotReported(Resources.SOME_TOP_LEVELS_ARE_NULL);
                }

                result.AddIfNotReported(setCount.ToString(CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED);
                // Success is set only when at least one row was written; otherwise it is left as
                // it was.
                if (setCount > 0)
                {
                    result.Success = true;
                }
            }
        }
    }
}
