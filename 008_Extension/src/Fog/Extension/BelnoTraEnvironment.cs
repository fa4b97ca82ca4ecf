/*
 * Provides an abstract base for an extension environment. It holds a locator that returns the
 * extension instance for an application, and a registry that maps interface types to dockable
 * window implementations. It also declares factory hooks that subclasses fill in for renderers,
 * result layers, symbols and profile elements. GetDockableWindow asks the registry for the
 * implementing type, builds a COM UID from that type's GUID, and requests the window from the
 * application's dockable window manager. The time series window collection is the one factory
 * built here rather than left abstract.
 */
using FOG.Common.ProgressBars;
using FOG.GraphControls.Controls.TS;
using FOG.Interfaces;
using Fog.Extension.Dockables;

namespace Fog.Extension
{
	public abstract class BelnoTraEnvironment : IBelnoTraEnvironment, IDockableWindows
	{
		public abstract string ExtensionCategory { get; }
		public abstract string Name { get; }
		public abstract string CoordinateToolGuid { get; }
		public abstract string SelectionToolGuid { get; }

		protected BelnoTraEnvironment(IBelnoTraLocator extensionLocator)
		{
			// Dockables has a private setter and is assigned only here, so every registry lookup
			// below uses this one instance.
			Dockables = new DockableWindowRegistry();
			m_extensionLocator = extensionLocator;
		}

		// возвращает экземпляр расширения ФВС
		public IBelnoTra GetExtension(ESRI.ArcGIS.Framework.IApplication application)
		{
			return m_extensionLocator.GetExtension(application);
		}


		#region Dockable interface implementation & function members
		public ESRI.ArcGIS.Framework.IDockableWindowDef GetImplementation<T>()
		{
			return Dockables.GetImplementation<T>();
		}

		public System.Type GetImplementatingType<T>()
		{
			return Dockables.GetImplementingType<T>();
		}

		public ESRI.ArcGIS.Framework.IDockableWindow GetDockableWindow<T>(ESRI.ArcGIS.Framework.IApplication application)
		{
			var type = GetImplementatingType<T>();
			// The "B" format writes the GUID inside braces, the string form a UID value takes.
			var uid = new ESRI.ArcGIS.esriSystem.UIDClass { Value = type.GUID.ToString("B") };
			return (application as ESRI.ArcGIS.Framework.IDockableWindowManager).GetDockableWindow(uid);
		}

		protected Dockables.DockableWindowRegistry Dockables { get; private set; }
		#endregion

		public IFogWindowCollection CreateTimeSeriesWindowCollection(ESRI.ArcGIS.Framework.IApplication application)
		{
			return new FogTimeViewerWindowCollection(application);
		}

		public abstract IFOGDirectionLineRenderer CreateDirectionLineRenderer();
		public abstract IDynamicResultLayer CreateDynamicLiveLinkResultLayer();
		public abstract IDynamicResultLayer CreateDynamicPresetDataResultLayer();
		public abstract IFogDirectedLineSymbol CreateDirectedLineSymbol();
		public abstract IIndependentProfileGraphicElement CreateLongitudinalProfileDispayElement();

		private IBelnoTraLocator m_extensionLocator;
	} // BelnoTraEnvironment
} // Fog.Extension
