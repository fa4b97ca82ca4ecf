/*
 * Base for a single table row that can be cloned, formatted, and converted to and from a 3D point
 * of the ArcGIS system library, and that announces edits through Changed.
 */
using System;

using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData {
    public abstract class FogSpecialTablePoint : IFogSpecialTablePoint {
        public event EventHandler Changed;

        public abstract IFogSpecialTablePoint Clone();

        public abstract IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter);

        public abstract ESRI.ArcGIS.esriSystem.WKSPointZ ToEsriPoint();

        public abstract void FromEsriPoint(ESRI.ArcGIS.esriSystem.WKSPointZ point, IFogDoubleFormater formatter);

        /// <summary>
        /// Subclasses call this after changing a value, so the owning table can raise its own
        /// Modified event.
        /// </summary>
        protected void OnChanged() {
            if (Changed != null) {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
