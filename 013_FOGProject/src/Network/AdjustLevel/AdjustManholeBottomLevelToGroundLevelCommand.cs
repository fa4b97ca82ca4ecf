/*
 * Sets each selected manhole's model bottom level to the ground level from the structure's raster
 * terrain, minus a fixed height. CanPerform stops with a warning when the structure has no raster
 * layer. DoPerform builds one query filter from the assignment mode and uses it twice. First it
 * computes terrain levels for the matching manholes through ManholeTerrainLevelCalculator and a
 * GridTerrain. Then it opens an update cursor that writes the shifted values, matching rows to
 * computed levels by object ID. The filter is released only after both passes.
 */
using System;
using System.Globalization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Terrain;
using FOG.Interfaces;
using FOG.Common.Properties;

namespace FOG.Project.Network.AdjustLevel
{
    /// <summary>
    /// Adjusts bottom manhole level to ground level represented in a terrain model
    /// </summary>
    public class AdjustManholeBottomLevelToGroundLevelCommand : StandardLevelAdjusterCommand
    {
        /// <summary>
        /// Built once from the structure; DoPerform asks it for terrain levels of the manholes the
        /// filter selects.
        /// </summary>
        private readonly ManholeTerrainLevelCalculator m_terrainLevelCalculator;
        /// <summary>
        /// Depth subtracted from the terrain level; for ground 105.0 and height 2.5 the written
        /// bottom level is 102.5.
        /// </summary>
        private readonly double m_height;

        /// <summary>
        /// Creates a command for adjusting bottom manhole level to ground level represented in a terrain model
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="context"></param>
        /// <param name="mode"></param>
        /// <param name="height"></param>
        public AdjustManholeBottomLevelToGroundLevelCommand(IFogStructure structure,
                                                            ApplicationContext context,
                                                            AssignmentMode mode,
                                                            double height)
            : base(structure, context, mode)
        {
            m_height = height;
            m_terrainLevelCalculator = new ManholeTerrainLevelCalculator(structure);
        }

        /// <summary>
        /// Can perfomn?
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        protected override bool CanPerform(FogCommandResult result)
        {
            if( Structure.RasterLayer != null )
            {
                return true;
            }

            // Can't do: No DEM model
            result.AddIfNotReported(Resources.WARNING_NO_TERRAIN_LEVEL_IN_MODEL);
            return false;
        }

        /// <summary>
        /// Do it
        /// </summary>
        /// <param name="result"></param>
        /// <param name="progressBar"></param>
        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            var structure = Structure;
            var demModel = structure.RasterLayer;
            var manholes = structure["Manhole"];
            var featureClass = manholes.ESRIFeatureLayer;
            var idField = manholes.Fields.IDField;
            var modelBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
            var modelBottomStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
            var subFields = FogQueryConstructor.MakeFieldsList(manholes,
                                                               true,
                                                               true,
                                                               idField.InternalName,
                                                               modelBottomLevelField.InternalName,
                                                               modelBottomStatusField.InternalName);
            string whereClause = String.Empty;
            // AssignOnlyToMissingValues selects rows whose bottom level is null; UpdateNotMeasuredValues selects rows
            // whose bottom status is 0.
            switch (AssignmentMode)
            {
                case AssignmentMode.AssignOnlyToMissingValues:
                    whereClause = FogQueryConstructor.FieldIsNull(modelBottomLevelField.ESRIName);
                    break;
                case AssignmentMode.UpdateNotMeasuredValues:
                    whereClause = FogQueryConstructor.FieldEquals(modelBottomStatusField.ESRIName, 0);
                    break;
                default:
            		// AssignmentMode.UpdateAllValues applies to ALL features with no changes
                    break;
            }

            var queryFilter = GdbUtils.CreateQueryFilter(subFields, whereClause);
            // The total is three times the matching count: the loop below steps once per row, and
            // the same bar is handed to the terrain calculator before that loop.
            progressBar.Initialize(result.CommandName, 3 * GetFeatureCount(featureClass, queryFilter, true));

            var mapContext = Context.DefaultMapContext.Map.SpatialReference;
            ITerrainCalculator geometricTerrain = new GridTerrain(demModel, mapContext);
            // The result is keyed by object ID and looked up with item.OID below; manholes without
            // an entry are left untouched.
            var bottomLevels = m_terrainLevelCalculator.CalculateManholeTerrainLevels(queryFilter,
                                                                                      true,
                                                                                      geometricTerrain,
                                                                                      progressBar);

            using (var cursor = FOGCursor.MakeUpdateCursor(featureClass, queryFilter))
            {
                var i = 0;
                foreach (var item in cursor.Features)
                {
                    progressBar.Step();

                    var geometry = item.Shape;
                    var id = manholes.GetRowValue<string>(item, idField.InternalName);
                    // Rows without a shape or with a null or empty ID are skipped without being
                    // counted.
                    if (GeometryUtils.IsNullOrEmpty(geometry) || String.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    // A null stored level becomes Double.MaxValue so it cannot equal a finite
                    // computed level, and the row is written.
                    var bottomLevel = manholes.GetNullableRowValue<double>(item, structure.Network.ModelBottomLevelFieldName) ?? Double.MaxValue;
                    double newBottomLevel;
                    // Skips rows with no computed terrain level and rows already at terrain minus
                    // height, compared by exact double equality; with terrain 105.0 and height
                    // 2.5, a stored 102.5 is skipped while 101.0 or null is overwritten.
                    if (!bottomLevels.TryGetValue(item.OID, out newBottomLevel) ||
                        bottomLevel == newBottomLevel - m_height)
                    {
                        continue;
                    }

                    manholes.SetRowValue(item, structure.Network.ModelBottomLevelFieldName, newBottomLevel - m_height);
                    cursor.UpdateCurrent();
                    i++;
                }

                // The message reports the number of rows actually written; Success is set only
                // when at least one row changed, and otherwise is left as it was.
                result.AddIfNotReported(i.ToString(CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED);
                if (i > 0)
                {
                    result.Success = true;
                }
            }
            
            // Released after the cursor is disposed because both the terrain calculation and the
            // update cursor use this filter.
            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
