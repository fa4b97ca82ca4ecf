/*
 * Keeps named 2D viewports in the order they were added, alongside a name list and a name lookup,
 * plus a general viewport that spans all of them. RecalculateGeneralViewPort builds the general
 * viewport from the union of the physical ports and the bounding box of the device ports. It then
 * gives every viewport the general X range while each keeps its own Y range. The setters for the
 * time axis flag, time converter and device port pass their value to every viewport and to the
 * general one. SetPhysicalPortsByMain carries the main view's position within its maximum extent
 * over to each named maximum extent.
 */
#region Using directives

using System.Collections.Generic;
using System.Drawing;
using FOG.Common;
using FOG.Interfaces;

#endregion

namespace FOG.GraphControls.CoordinatePrimitive
{
	/// <summary>
	/// Ассоциирует множество ViewPort2D по принципу: как добавляли - так получаем
	/// </summary>
    public sealed class ViewPort2DList : IViewPort2DList
	{		
		/// <summary>
		/// m_viewPorts and m_names stay index-aligned because AddViewPort appends to both, so
		/// GetName(i) names this[i].
		/// </summary>
		private readonly List<IViewPort2D> m_viewPorts = new List<IViewPort2D>();
		private readonly List<string> m_names = new List<string>();
		private readonly Dictionary<string, IViewPort2D> m_viewPortsByName = new Dictionary<string, IViewPort2D>();

		private IViewPort2D m_generalViewPort;

		#region Implementation of IViewPort2DList

		public IList<IViewPort2D> ViewPorts
		{
			get
			{
				return m_viewPorts;
			}
		}

		public void AddViewPort(IViewPort2D viewPort, string name, bool recalculateViewPort)
		{
			ViewPorts.Add(viewPort);
			// Dictionary.Add throws on a duplicate or null name, and by then the viewport has
			// already been appended to the list.
			m_viewPortsByName.Add(name, viewPort);
			m_names.Add(name);
			// The general viewport is created here even when no recalculation is asked for, so
			// GeneralViewPort is non-null once any viewport exists.
			if (m_generalViewPort == null)
			{
				m_generalViewPort = new ViewPort2D();
			}
		    if (recalculateViewPort)
                RecalculateGeneralViewPort();
		}

		public bool ContainsName(string name)
		{
			return m_viewPortsByName.ContainsKey(name);
		}

		public IViewPort2D this[string name]
		{
			get
			{
				// An unknown name falls back to the first viewport; null comes back only when the
				// list is empty.
				if(ContainsName(name))
				{
					
					return m_viewPortsByName[name];
				}
				if(m_viewPorts.Count > 0)
				{
					return m_viewPorts[0];
				}
				return null;
			}
		}

		public void Clear()
		{
			m_names.Clear();
			// After Clear the general viewport is null until the next AddViewPort or
			// RecalculateGeneralViewPort creates a default one.
			m_generalViewPort = null;
			m_viewPorts.Clear();
			m_viewPortsByName.Clear();
		}

		public int Count
		{
			get { return m_viewPorts.Count; }
		}

		public string GetName(int index)
		{
			return m_names[index];
		}

		public IViewPort2D this[int index]
		{
			get { return m_viewPorts[index]; }
		}

		public IViewPort2D GeneralViewPort
		{
			get { return m_generalViewPort; }
		}

		/// <summary>
		/// Устанавливает для всех вьюпортов и общего/главного ViewPort IsTimeAxisX переданное значение
		/// </summary>
		public bool IsTimeAxisX
		{
			set
			{
				for (int i = 0; i < m_viewPorts.Count; i++)
				{
					ViewPorts[i].IsTimeAxisX = value;
				}
				if (m_generalViewPort != null)
                {
                    m_generalViewPort.IsTimeAxisX = value;
                }
			}
		}

        /// <summary>
        /// Устанавливает для всех вьюпортов и общего/главного ViewPort TimeInfoConverter переданное значение
        /// </summary>
        public IFogTimeInfoConverter TimeInfoConverter
	    {
	        set
	        {
	            for (int i = 0; i < m_viewPorts.Count; i++)
	            {
                    ViewPorts[i].TimeInfoConverter = value;
	            }
	            if (m_generalViewPort != null)
	                m_generalViewPort.TimeInfoConverter = value;
	        }
	    }

		public Rectangle DevicePort
		{
			set
			{
				for (int i = 0; i < m_viewPorts.Count; i++)
				{
					ViewPorts[i].DevicePort = value;
				}
                if (m_generalViewPort != null)
                {
                    m_generalViewPort.DevicePort = value;
                }
			}
		}

		public IDomain2dCollection PhysicalPorts
		{
			get
			{
				IDomain2dCollection result = new Domain2dCollection();
				for (int i = 0; i < Count; i++)
				{
					IViewPort2D viewPort = this[i];
					result.Add(GetName(i), viewPort.PhysicalPort);
				}
				return result;
			}
			set
			{
				foreach (KeyValuePair<string, IDomain2D> kvpair in value)
				{
					// Names that are not in the list are skipped without error.
					if(ContainsName(kvpair.Key))
					{
						this[kvpair.Key].PhysicalPort = kvpair.Value;
					}
				}
			}
		}

		public void SetPhysicalPortsByMain(IDomain2D mainCurrentExtent, IDomain2D mainMaxExtent, IDomain2dCollection maxExtents)
		{
			// A zero size is replaced by 100 to keep the divisions below finite; this changes the
			// caller's object in place.
			if(mainMaxExtent.SizeX == 0)
			{
				mainMaxExtent.SizeX = 100;
			}
			if(mainMaxExtent.SizeY == 0)
			{
				mainMaxExtent.SizeY = 100;
			}

			// The alphas give the current extent as fractions of the maximum extent; e.g. max MinX
			// 0, SizeX 200 and current X 50..150 give alphaX1 0.25 and alphaX2 0.75.
			double alphaX1 = (mainCurrentExtent.MinX - mainMaxExtent.MinX) / mainMaxExtent.SizeX;
			double alphaX2 = (mainCurrentExtent.MaxX - mainMaxExtent.MinX) / mainMaxExtent.SizeX;
			double alphaY1 = (mainCurrentExtent.MinY - mainMaxExtent.MinY) / mainMaxExtent.SizeY;
			double alphaY2 = (mainCurrentExtent.MaxY - mainMaxExtent.MinY) / mainMaxExtent.SizeY;
			foreach (KeyValuePair<string, IDomain2D> pair in maxExtents)
			{
				if(ContainsName(pair.Key))
				{
					IDomain2D domain = pair.Value;
					// Continuing the example, a maximum extent with MinX 10 and SizeX 40 gets X
					// from 20 to 40.
					double minX = domain.MinX + domain.SizeX * alphaX1;
					double minY = domain.MinY + domain.SizeY * alphaY1;
					double maxX = domain.MinX + domain.SizeX * alphaX2;
					double maxY = domain.MinY + domain.SizeY * alphaY2;

					IDomain2D newPhysicalPort = new Domain2D(minX, minY, maxX - minX, maxY - minY);
					this[pair.Key].PhysicalPort = newPhysicalPort;
				}
			}
		}

		#endregion
		/// <summary>
		/// Ищет наибольший и наименьший X/Y
		/// </summary>
		public void RecalculateGeneralViewPort()
		{
			IDomain2D generalPhysicalPort = null;
			int maxX = int.MinValue;
			int minX = int.MaxValue;
			int maxY = int.MinValue;
			int minY = int.MaxValue;
			for (int i = 0; i < m_viewPorts.Count; i++)
			{
				IViewPort2D viewPort = ViewPorts[i];
				if (generalPhysicalPort == null)
				{
					// The first port is copied, so the later UnionWith calls widen the copy and
					// not that viewport's own port.
					generalPhysicalPort = new Domain2D(viewPort.PhysicalPort);
				}
				else
				{
					generalPhysicalPort.UnionWith(viewPort.PhysicalPort);
				}

				if (viewPort.DevicePort.Top < minY)
				{
					minY = viewPort.DevicePort.Top;
				}
				if (viewPort.DevicePort.Bottom > maxY)
				{
					maxY = viewPort.DevicePort.Bottom;
				}
				if (viewPort.DevicePort.Left < minX)
				{
					minX = viewPort.DevicePort.Left;
				}
				if (viewPort.DevicePort.Right > maxX)
				{
					maxX = viewPort.DevicePort.Right;
				}
			}
			if (m_generalViewPort == null)
			{
				m_generalViewPort = new ViewPort2D();
			}

			// The sentinels survive only when the list is empty, so nothing is changed for an
			// empty list.
			if (maxX != int.MinValue && maxY != int.MinValue && minX != int.MaxValue && minY != int.MaxValue && generalPhysicalPort != null)
			{
				Rectangle generalDevicePort = new Rectangle(minX, minY, maxX - minX, maxY - minY);
				m_generalViewPort.DevicePort = generalDevicePort;
				m_generalViewPort.PhysicalPort = generalPhysicalPort;
                

				for (int i = 0; i < m_viewPorts.Count; i++)
				{
					IViewPort2D viewPort = ViewPorts[i];
					// Each viewport takes the general X range but keeps its own Y range, and the
					// assignment goes through its PhysicalPort setter.
					viewPort.PhysicalPort = new Domain2D(m_generalViewPort.PhysicalPort.MinX, viewPort.PhysicalPort.MinY, m_generalViewPort.PhysicalPort.SizeX, viewPort.PhysicalPort.SizeY);
				}
			}
		}
	}
}
