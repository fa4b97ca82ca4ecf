/*
 * Front for connection point creation that forwards to a batch or a single-point constructor. Each
 * call first copies this object's Structure onto the delegate, so the delegate works on the
 * current structure. Subclasses must assign BatchConstructor and SingleConstructor before use, or
 * the calls fail on null.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    public abstract class FogConnectionPointsConstructor
    {
        public IFogStructure Structure
        {
            get;
            set;
        }

        protected FogBatchConnectionPointConstructor BatchConstructor
        {
            get;
            set;
        }

        protected FogSingleConnectionPointConstructor SingleConstructor
        {
            get;
            set;
        }

        public void CreateConnectionPointsBySelection(IFogConnectionPointConstructionParameters parameters)
        {
            BatchConstructor.Structure = Structure;
            BatchConstructor.CreateConnectionPointsBySelection(parameters);
        }

        public void CreateConnectionPoint(IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters)
        {
            SingleConstructor.Structure = Structure;
            SingleConstructor.CreateConnectionPoint(geometry, connectionPointID, parameters);
        }

        /// <summary>
        /// By default customization is off, because NeedCustomize keeps its default of false.
        /// </summary>
        public virtual IFogConnectionPointConstructionParameters CreateDefaultParameters()
        {
            return new FogConnectionPointConstructionParameters();
        }
    }
}
