using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    /// <summary>
    /// Checks whether assigned items can be detected, based on the connection point layer.
    /// </summary>
    public class ConnectionPointAssignedItemDetector : IConnectionPointAssignedItemDetector
    {
        #region Constructors, Destructors
       
        public ConnectionPointAssignedItemDetector(IBelnoTra extension)
        {
            if (extension == null)
                throw new ArgumentNullException("extension");

            this.Extension = extension;
            Context = new ApplicationContext(this.Extension.Application);
        }

        #endregion

        #region Properties

        protected IBelnoTra Extension { get; private set; }

        protected ApplicationContext Context { get; private set; }

        private IFogProject Project { get { return this.Extension.ProjectRepository.CurrentProject; } }

        protected IFogStructure Structure { get { return this.Project.Structure; } }
        #endregion

        #region IAssignedItemDetector members

        /// <summary>
        /// Determines whether current instance can detect assigned items.
        /// </summary>
        /// <param name="message">The message describing why we can't detect assigned items.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can detect assigned items; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool CanDetect(out string message)
        {
            message = null;

            // Detection requires the connection point layer to exist, be valid and be visible;
            // checks run in that order and the first failure sets the message.
            IFogElement connectionPointElement = this.Structure["ConnectionPoint"];
            IFeatureLayer candidatesLayer = connectionPointElement.ESRIFeatureLayer;
            if (candidatesLayer == null)
            {
                message = Resources.CONNECTION_POINT_LAYER_NOT_FOUND;
                return false;
            }
            if (!candidatesLayer.Valid)
            {
                message = Resources.CONNECTION_POINT_LAYER_NOT_VALID;
                return false;
            }
            if (!candidatesLayer.Visible)
            {
                message = Resources.CONNECTION_POINT_LAYER_NOT_VISIBLE;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing here; subclasses supply detection.
        /// </summary>
        public virtual void Detect(ESRI.ArcGIS.Geometry.IGeometry selection)
        {
        }
        #endregion
    }
}
