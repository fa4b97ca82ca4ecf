using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Class storing pipe content as dictionary of its item structures
    /// </summary>
    public abstract class PipeSmartImporterCache : ElementContentCache<ImportPipeInfo>
    {
        /// <summary>
        /// Creates object containing pipe information
        /// </summary>
        /// <returns></returns>
        protected abstract ImportPipeInfoFactory CreatePipeInfoFactory();

        /// <summary>
        /// Cache all data from element features
        /// </summary>
        public override void Cache()
        {
            // The factory is created once per Cache call and reused for every feature.
            IFogElement pipeLayer = Structure["Pipe"];
            ImportPipeInfoFactory factory = CreatePipeInfoFactory();
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                string.Empty, FogQueryConstructor.FieldIsNotNull(pipeLayer, "PipeID"));
            // The cursor passes a null filter, so every pipe feature is read; rows without a
            // PipeID are rejected by the factory, which returns null.
            using (FOGCursor rows = FOGCursor.MakeSearchCursor(pipeLayer.ESRIFeatureClass, null, true))
            {
                foreach (IFeature feature in rows.Features)
                {
                    ImportPipeInfo pipeInfo = factory.Create(pipeLayer, (IFeatureBuffer)feature);

                    // The first feature seen for a PipeID wins; later duplicates are ignored.
                    if (pipeInfo != null && !m_items.ContainsKey(pipeInfo.ID))
                        Add(pipeInfo.ID, pipeInfo);
                }
            }
            // The query filter built above is released here.
            CommonUtils.ReleaseComObject(queryFilter);
        }
        
    }
}
