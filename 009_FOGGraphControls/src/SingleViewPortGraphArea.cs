/*
 * Binds an area to a single view port and supports zoom and pan on it. Assigning the port marks
 * the area for resize and passes the same port to every child that implements
 * ISingleViewPortGraphArea. Zoom, ZoomIn, ZoomOut and Translate each hand a delegate to
 * UpdatePhysicalPorts. That method applies the resulting domain through the
 * GetPhysicalPortWithConstrains hook and raises PhysicalExtentChanged with the port's domain
 * stored under the empty-string key.
 */
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    internal class SingleViewPortGraphArea : GraphArea, ISingleViewPortGraphArea
    {
        #region prorerties
        protected IViewPort2D m_viewPort;
        /// <summary>Графический порт вида для графической области.</summary>
        public IViewPort2D ViewPort
        {
            get { return m_viewPort; }
            set
            {
                m_viewPort = value;
                IsNeedResize = true;
                TransferViewPortToChildren();
            }
        }

        public virtual void TransferViewPortToChildren()
        {
            foreach (IGraphArea area in ChildAreas)
            {
                if (area is ISingleViewPortGraphArea)
                {
                    ((ISingleViewPortGraphArea)area).ViewPort = ViewPort;
                }
            }
        }

        /// <summary>
        /// Nothing is drawn until a view port is assigned.
        /// </summary>
        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && m_viewPort != null;
        }

        #endregion

        #region IViewPort2D members

        public void Zoom(double alpha)
        {
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    var physicalPort = new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                    physicalPort.Zoom(alpha);
                                    return physicalPort;
                                });
        }

        /// <summary>
        /// The device rectangle is converted into this port's physical coordinates before zooming
        /// in.
        /// </summary>
        public void ZoomIn(Rectangle deviceRectangle)
        {
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    var physicalPort =
                                        new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                    physicalPort.ZoomIn(viewPort.ConvertToPhysical(deviceRectangle));
                                    return physicalPort;
                                });
        }

        public void ZoomOut(Rectangle deviceRectangle)
        {
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    var physicalPort =
                                        new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                    physicalPort.ZoomOut(viewPort.ConvertToPhysical(deviceRectangle));
                                    return physicalPort;
                                });
        }

        /// <summary>
        /// Converts the pixel vector into physical intervals of this port before shifting it.
        /// </summary>
        public void Translate(Size vector)
        {
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    var physicalPort =
                                        new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                    physicalPort.Translate(
                                        viewPort.ConvertToPhysicalIntervalX(vector.Width),
                                        viewPort.ConvertToPhysicalIntervalY(vector.Height));
                                    return physicalPort;
                                });
        }

        /// <summary>
        /// Unlike the multi-port version, there is no check for an empty area and no general view
        /// port to recompute. The event fires even when the update throws, for example when no view
        /// port is set, and then carries an empty collection.
        /// </summary>
        private void UpdatePhysicalPorts(UpdateDomainAction updateAction)
        {
            var currentPhysicalDomains = new CoordinatePrimitive.Domain2dCollection();
            try
            {
                IDomain2D domainToForce = updateAction(m_viewPort, string.Empty);
                m_viewPort.PhysicalPort = GetPhysicalPortWithConstrains(domainToForce);
                currentPhysicalDomains.Add(string.Empty, m_viewPort.PhysicalPort);
            }
            catch
            {
            }
            RaisePhysicalExtentChanged(currentPhysicalDomains);
        }

        /// <summary>
        /// The base version returns the domain unchanged; overrides may adjust it.
        /// </summary>
        protected virtual IDomain2D GetPhysicalPortWithConstrains(IDomain2D domain)
        {
            return domain;
        }

        #endregion

        #region IViewPort2D Members
        public event OnPhysicalExtentChanged PhysicalExtentChanged;

        private void RaisePhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains)
        {
            if (PhysicalExtentChanged != null)
            {
                PhysicalExtentChanged(currentPhysicalDomains);
            }
        }
        #endregion
    }
}
