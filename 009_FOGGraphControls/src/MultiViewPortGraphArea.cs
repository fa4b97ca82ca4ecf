/*
 * Lets one area show its content through several named view ports at once and keeps those ports in
 * step under zoom and pan. The port list is handed down the area tree: multi-port children receive
 * the list itself, and single-port children its general view port. Zoom, Translate, ZoomIn,
 * ZoomOut, ValidatePhysicalPorts and NormalizePhysicalViewPorts each supply a delegate to
 * UpdatePhysicalPorts. That method computes a new physical domain per port, passes it through
 * GetPhysicalPortWithConstrains and stores it. It then recomputes the general view port and raises
 * PhysicalExtentChanged with the domains keyed by port name.
 */
using System;
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    /// <summary> Графическая область, отображающаяся в одной или нескольких физических областях графических
    /// портов вида.</summary>
    public class MultiViewPortGraphArea : GraphArea, IMultiViewPortGraphArea
    {
        #region private members

        /// <summary> Графические порты вида локальных областей, отображаемых на графическом объекте.</summary>
        private IViewPort2DList m_viewPorts = new CoordinatePrimitive.ViewPort2DList();
        #endregion

        #region ctor

        public MultiViewPortGraphArea()
        {
        }
        #endregion

        #region IMultiViewPortGraphArea Memebers

        /// <summary> Графические порты вида локальных областей, отображаемых на графическом объекте.</summary>
        public IViewPort2DList ViewPorts
        {
            get { return m_viewPorts; }
            // The list object itself goes to multi-port children, so they share it with this area;
            // the area is marked for resize before the transfer.
            set
            {
                m_viewPorts = value;
                IsNeedResize = true;
                TransferViewPortsToChildren();
            }
        }

        public void AddViewPort(IViewPort2D viewPort, string name, bool recalculateViewPort)
        {
            // Adds to the current list, which multi-port children share once it has been
            // transferred, then marks for resize and transfers again so single-port children
            // receive the list's GeneralViewPort afresh.
            ViewPorts.AddViewPort(viewPort, name, recalculateViewPort);
            IsNeedResize = true;
            TransferViewPortsToChildren();
        }

        /// <summary>
        /// Добавление интервалов порта вида дочерним областям.
        /// </summary>
        public virtual void TransferViewPortsToChildren()
        {
            try
            {
                // Multi-port children take the whole list, single-port children take only its
                // general view port, and other children get nothing. The multi-port check comes
                // first, so a child implementing both interfaces gets the list.
                foreach (IGraphArea childArea in ChildAreas)
                {
                    if (childArea is IMultiViewPortGraphArea)
                    {
                        ((IMultiViewPortGraphArea)childArea).ViewPorts = ViewPorts;
                    }
                    else if (childArea is ISingleViewPortGraphArea)
                    {
                        ((ISingleViewPortGraphArea)childArea).ViewPort = ViewPorts.GeneralViewPort;
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Drawing needs at least one view port.
        /// </summary>
        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && ViewPorts.Count > 0;
        }
        #endregion

        #region IViewPort2D Memebers

        /// <summary>
        /// Событие изменения физического интервала.
        /// </summary>
        public event OnPhysicalExtentChanged PhysicalExtentChanged;

        /// <summary>
        /// Checks for subscribers because invoking an event with none attached would throw.
        /// </summary>
        private void RaisePhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains)
        {
            if (PhysicalExtentChanged != null)
            {
                PhysicalExtentChanged(currentPhysicalDomains);
            }
        }
        #endregion


        #region transform viewport

        /// <summary>
        /// Does nothing, and raises no event, while the area has zero width or height. Otherwise
        /// each port gets the domain returned by updateAction after the constraint hook, and its
        /// stored physical port is recorded under the port's name. A port whose update throws is
        /// left out of the collection, and the loop moves on to the next port.
        /// </summary>
        private void UpdatePhysicalPorts(UpdateDomainAction updateAction)
        {
            if (AreaBoundary.Height == 0 || AreaBoundary.Width == 0)
            {
                return;
            }

            IDomain2dCollection currentPhysicalDomains = new CoordinatePrimitive.Domain2dCollection();

            for (int i = 0; i < ViewPorts.Count; i++)
            {
                try
                {
                    string portName = ViewPorts.GetName(i);
                    IViewPort2D viewPort = ViewPorts[i];
                    IDomain2D domainToForce = updateAction(viewPort, portName);
                    viewPort.PhysicalPort = GetPhysicalPortWithConstrains(domainToForce, portName);
                    currentPhysicalDomains.Add(portName, viewPort.PhysicalPort);
                }
                catch (Exception)
                {
                }
            }

            // Recomputed after the loop, once every port has its new physical port.
            ViewPorts.RecalculateGeneralViewPort();

            RaisePhysicalExtentChanged(currentPhysicalDomains);
        }

        /// <summary>
        /// Reapplies each port's current domain unchanged, so only GetPhysicalPortWithConstrains
        /// can alter it; the event is raised just as for a zoom.
        /// </summary>
        protected void ValidatePhysicalPorts()
        {
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    return new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                });
        }

        /// <summary> Изменение физического порта вида на значение alpha.</summary>
        public void Zoom(double alpha)
        {
            // Every port's domain is scaled by the same alpha through Domain2D.Zoom.
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
            {
                var physicalPort = new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                physicalPort.Zoom(alpha);
                return physicalPort;
            });
        }

        /// <summary> Изменение физического порта вида на знаение вектора t.</summary>
        /// <param name="vector">Вектор</param>
        public void Translate(Size vector)
        {
            // The pixel vector is converted separately for every port, so each port moves by the
            // same screen distance in its own physical units.
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
            {
                var physicalPort = new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                physicalPort.Translate(
                    viewPort.ConvertToPhysicalIntervalX(vector.Width),
                    viewPort.ConvertToPhysicalIntervalY(vector.Height));
                return physicalPort;
            });
        }

        /// <summary> Изменение физического порта вида на к прямоугольной области, заданной в 
        /// экранных координатах.</summary>
        /// <param name="deviceRectangle">Экранная прямоугольная область.</param>
        public void ZoomIn(Rectangle deviceRectangle)
        {
            // The device rectangle is converted into each port's physical coordinates before the
            // zoom, so all ports zoom to the same screen region.
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    var physicalPort =
                                        new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                    physicalPort.ZoomIn(viewPort.ConvertToPhysical(deviceRectangle));
                                    return physicalPort;
                                });
        }

        /// <summary> Изменение физического порта вида.</summary>
        /// <param name="deviceRectangle">Экранная прямоугольная область.</param>
        public void ZoomOut(Rectangle deviceRectangle)
        {
            // Uses the same per-port conversion as ZoomIn, passed to Domain2D.ZoomOut.
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    var physicalPort =
                                        new CoordinatePrimitive.Domain2D(viewPort.PhysicalPort);
                                    physicalPort.ZoomOut(viewPort.ConvertToPhysical(deviceRectangle));
                                    return physicalPort;
                                });
        }

        /// <summary> Возвращает поправку для физического порта вида.</summary>
        /// <param name="domain">Физическая область.</param>
        /// <param name="unit">Единица измерения.</param>
        /// <returns></returns>
        protected virtual IDomain2D GetPhysicalPortWithConstrains(IDomain2D domain, string unit)
        {
            // The base version applies no constraint; overrides can adjust the domain per unit.
            return domain;
        }

        protected void NormalizePhysicalViewPorts(
            IViewPort2DList viewPorts,
            IDomain2dCollection domains2dByName)
        {
            // Ports are matched to domains by name, and a port with no entry gets the default
            // physical port. For example, with ports "A" and "B" and a collection holding only
            // "A", port "B" falls back to the default.
            UpdatePhysicalPorts(delegate(IViewPort2D viewPort, string portName)
                                {
                                    IDomain2D resultDomain;
                                    if (!domains2dByName.TryGetValue(portName, out resultDomain))
                                    {
                                    resultDomain = CoordinatePrimitive.ViewPort2D.DefaultPhysicalPort;
                                    }
                                    return resultDomain;
                                });
        }
        #endregion

        #region get data extent from dataset

        /// <summary>
        /// The base version only forwards the dataset to children that are MultiViewPortGraphArea;
        /// overrides add work for this area itself.
        /// </summary>
        internal virtual void UpdateViewPortList(object dataset)
        {
            foreach (IGraphArea childArea in ChildAreas)
            {
                if (childArea is MultiViewPortGraphArea)
                {
                    ((MultiViewPortGraphArea)childArea).UpdateViewPortList(dataset);
                }
            }
        }
        #endregion
    }
}
