using System;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction.Merge
{
    /// <summary>
    /// What one merge does: the areas taking part, the one whose row and parameters are kept and
    /// the united shape of all of them. Disposing releases the united shape.
    /// </summary>
    public class FogAreaMergeTaskDefinition : IDisposable
    {
        public FogAreaMergeTaskDefinition()
        {
            Components = new FogAreaMergeComponentItemCollection();
        }

        public FogAreaMergeComponentItemCollection Components { get; private set; }

        public FogAreaMergeComponentItem ComponentToKeep { get; set; }

        /// <summary>
        /// The merged area is created in the layer of the kept component.
        /// </summary>
        public IFogRunoffSourceAreaType TargetAreaType
        {
            get { return ComponentToKeep == null ? null : ComponentToKeep.AreaType; }
        }

        public IGeometry CommonGeometry { get; set; }

        /// <summary>
        /// A merge needs at least two areas, one of them kept, and a shape to give the result.
        /// </summary>
        public bool IsNotEnoughForMerge()
        {
            return Components.Count() < 2 || ComponentToKeep == null || CommonGeometry == null || CommonGeometry.IsEmpty;
        }

        public void Dispose()
        {
            CommonUtils.ReleaseComObject(CommonGeometry);
            CommonGeometry = null;
        }
    }
}
