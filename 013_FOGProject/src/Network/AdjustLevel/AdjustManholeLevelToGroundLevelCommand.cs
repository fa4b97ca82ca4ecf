/*
 * Copies the ground level from the structure's raster terrain, unchanged and with no height
 * offset, into a manhole level field supplied by the caller. The caller also supplies a status
 * field, which is used only for row selection. The constructor requires both fields, and
 * CanPerform stops with a combined warning when the structure has no raster layer. DoPerform uses
 * one query filter twice: first to compute terrain levels for the matching manholes through
 * ManholeTerrainLevelCalculator and a GridTerrain, then to open an update cursor that writes those
 * levels, matched to rows by object ID.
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
    /// Adjusts Top manhole level basing on the terrain model
    /// </summary>
    public class AdjustManholeLevelToGroundLevelCommand : StandardLevelAdjusterCommand
    {
        private readonly ManholeTerrainLevelCalculator m_manholeTerrainLevelCalculator;
        /// <summary>
        /// The manhole level field that receives the terrain value; it is also tested for null in
        /// AssignOnlyToMissingValues mode.
        /// </summary>
        private readonly IFogField m_topLevelField;
        /// <summary>
        /// Status field paired with the level field; it is only part of the query and is never
        /// written here.
        /// </summary>
        private readonly IFogField m_topLevelStatusField;
 
        /// <summary>
        /// Creates new adjuster
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="context"></param>
        /// <param name="mode"></param>
        /// <param name="topLevelField"></param>
        /// <param name="topLevelStatusField"></param>
        public AdjustManholeLevelToGroundLevelCommand( IFogStructure structure,
                                                       ApplicationContext context,
                                                       AssignmentMode mode,
                                                       IFogField topLevelField,
                                                       IFogField topLevelStatusField )
            : base( structure, context, mode )
        {
            if( topLevelField == null )
            {
                throw new ArgumentNullException("topLevelField");    
            }
            if( topLevelStatusField == null )
            {
                throw new ArgumentNullException("topLevelStatusField");    
            }

            m_topLevelStatusField = topLevelStatusField;
            m_topLevelField = topLevelField;
            m_manholeTerrainLevelCalculator = new ManholeTerrainLevelCalculator(structure);
        }

        /// <summary>
        /// Can perfomn?
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        protected override bool CanPerform(FogCommandResult result)
        {
            // Only the raster layer's presence is checked; the warning puts the command's own
            // label before the no-terrain message.
            if( Structure.RasterLayer != null )
            {
                return true;
            }

            // Can't do: No DEM model
            result.AddIfNotReported(
                String.Format("{0}: {1}", 
                              Resources.WARNING_COMMAND_TOP_MANHOLE_TO_GROUND_LEVEL,
                              Resources.WARNING_NO_TERRAIN_LEVEL_IN_MODEL));
            return false;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="result"></param>
        /// <param name="progressBar"></param>
        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            var structure = Structure;
            var demModel = structure.RasterLayer;
            // Despite its name, idfield holds the supplied level field; the manhole ID comes from
            // idField just below.
            var idfield = m_topLevelField;
            var topStatusField = m_topLevelStatusField;
            var manholes = structure["Manhole"];
            var featureClass = manholes.ESRIFeatureLayer;
            var idField = manholes.Fields.IDField;
            var subFields = FogQueryConstructor.MakeFieldsList(manholes,
                                                               true,
                                                               true,
                                                               idField.InternalName,
                                                               idfield.InternalName,
                                                               topStatusField.InternalName);
            string whereClause = String.Empty;
            switch( AssignmentMode )
            {
                case AssignmentMode.AssignOnlyToMissingValues:
                    // AssignOnlyToMissingValues tests the supplied level field and UpdateNotMeasuredValues tests the
                    // supplied status field for 0.
                    whereClause = FogQueryConstructor.FieldIsNull(idfield.ESRIName);
                    break;
                
                case AssignmentMode.UpdateNotMeasuredValues:
                    whereClause = FogQueryConstructor.FieldEquals(topStatusField.ESRIName, 0);
                    break;
                
                default:
                    break;
            }

            var queryFilter = GdbUtils.CreateQueryFilter(subFields, whereClause);
            // The total is three times the matching count: the loop steps once per row, and the
            // same bar goes to the terrain calculator before the loop.
            progressBar.Initialize(result.CommandName, 3 * GetFeatureCount(featureClass, queryFilter, true));

            var mapContext = Context.DefaultMapContext.Map.SpatialReference;
            ITerrainCalculator geometricTerrain = new GridTerrain(demModel, mapContext);
            // Levels come back keyed by object ID; manholes without an entry are skipped below.
            var topLevels = m_manholeTerrainLevelCalculator.CalculateManholeTerrainLevels(queryFilter,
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
                    // The ID is read by raw field index and cast with as, so a non-string value
                    // yields null and the row is skipped, along with rows lacking a shape.
                    var id = GdbUtils.GetRowValue(item, idField.ESRIIndex) as string;
                    if (GeometryUtils.IsNullOrEmpty(geometry) || String.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    // A null stored level becomes Double.MaxValue, so it cannot match a finite
                    // terrain value, and the row is written.
                    var oldTopLevel = manholes.GetNullableRowValue<double>(item, idfield.InternalName) ?? Double.MaxValue;
                    double newTopLevel;
                    // Skips rows with no computed level or whose stored value already equals it
                    // exactly; with terrain 104.2, a stored 104.2 is skipped and not counted,
                    // while 104.0 or null is replaced.
                    if (!topLevels.TryGetValue(item.OID, out newTopLevel) ||
                        oldTopLevel == newTopLevel)
                    {
                        continue;
                    }

                    manholes.SetRowValue(item, idfield.InternalName, newTopLevel);
                    cursor.UpdateCurrent();
                    i++;
                }

                // The count covers only rows actually written; Success is set only when it is
                // above zero.
                result.AddIfNotReported(i.ToString(CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED);
                if (i > 0)
                {
                    result.Success = true;
                }
            }

            // Released after the cursor's using block ends, since both the terrain calculation and
            // the cursor used this filter.
            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
