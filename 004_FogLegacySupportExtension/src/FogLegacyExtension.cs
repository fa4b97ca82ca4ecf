using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Extension
	{
	///<summary> COM Visible variation of the client Extension. It is the injection point 
	///          for the rest of FOG.  All FOG plugins/to-be injected code must have a way 
	///          to get from this object to the what it needs to extend.</summary>
	[ComVisible(true)]
	[Guid("F3B0AF79-94A3-46CA-A738-905BA0815382")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("Fog.LegacySupport.Extension.FogLegacyExtension")]
	public class FogLegacyExtension : IExtension, IFogLegacyExtension
		{
		#region fields
		IApplication m_application;
		#endregion

		#region constructors
		///<summary>COM compliant (parameterless) constructor</summary>
		public FogLegacyExtension ( )
			{
			Name = "Fog.LegacySupport.Extension.FogLegacyExtension";
			// Both factories exist from construction, before Startup, so plugins can reach them
			// even while no application is held.
			EventFactory = new FogContextEventFactory();
			ProjectUpdaterFactory = new ProjectUpdaterFactory();
			}
		#endregion

		#region Public Methods: IExtension compliance routines

		/// <summary>Startup the extension.
		/// Prepare itself for interaction with the ArcMap application. Instantiate and populate member objects. 
		/// Process any initialization data appropriately.</summary>
		/// <param name="initializationData">The initialization data.</param>
		public void Startup ( ref object initializationData )
			{
			// The host passes its application object as the initialization data; the cast throws
			// if anything else arrives.
			m_application = (IApplication) initializationData;
			}

		/// <summary> Shut down the extension. Release resources appropriately in preperation for being unloaded.</summary>
		public void Shutdown ( )
			{
			// Releases this extension's hold on the host application object so it can unload;
			// Startup must have run first, as a null reference here throws.
			Marshal.ReleaseComObject(m_application);
			// Cleared so no code touches the released object after shutdown.
			m_application = null;
			}
		///<summary>The extensions defined name</summary>
		public string Name { get; private set; }
		#endregion

		#region Registration Methods

		/// <summary> Registers the function.</summary>
		[ComRegisterFunction]
		[ComVisible(false)]
		public static void RegisterFunction ( Type t )
			{
			// The doubled braces escape to literal braces, so a GUID like F3B0AF79-... becomes
			// HKEY_CLASSES_ROOT\CLSID\{F3B0AF79-...}, the form the component category helpers
			// expect.
			string keyName = string.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", t.GUID);
			// Registering under both categories loads the extension in the map application and in
			// the catalog; unregistering must remove both.
			MxExtension.Register(keyName);
			GxExtensions.Register(keyName);
			}

		///<summary>Unregisters the function.</summary>
		[ComUnregisterFunction]
		[ComVisible(false)]
		public static void UnregisterFunction ( Type t )
			{
			string keyName = string.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", t.GUID);
			MxExtension.Unregister(keyName);
			GxExtensions.Unregister(keyName);
			}
		#endregion

		#region Public Methods: IFogLegacyExtension members

		/// <summary>Gets the event factory.</summary>
		/// <value>The events.</value>
		public IFogLegacyContextEventFactory EventFactory { get; private set; }
		/// <summary>Gets the updaters.</summary>
		/// <value>The updaters.</value>
		public IFogLegacyProjectUpdaterFactory ProjectUpdaterFactory { get; private set; }
		#endregion
		}
	}
