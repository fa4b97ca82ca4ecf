/*
 * Exposes the graph-controls time series editor form to ArcMap as a dockable window. Every
 * IDockableWindowDef member forwards to one form instance created with this definition. The static
 * COM hooks add or remove the CLSID key in ArcMap's dockable window category when the assembly is
 * registered or unregistered.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using FOG.GraphControls;

namespace FOG.Extension
{
	/// <summary>
	/// Summary description for FOGTimeSeriesEditor.
	/// </summary>
	[ProgId("FOG.GraphControls.TimeSeriesEditor")]
	[Guid ("659D5867-2D00-4524-982F-3D1980BE2695")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class FOGTimeSeriesEditor : IDockableWindowDef
	{
		/// <summary>
		/// The name must be fully qualified. Inside this class, the bare name FOGTimeSeriesEditor
		/// resolves to this wrapper class, not to the FOG.GraphControls form.
		/// </summary>
		private FOG.GraphControls.FOGTimeSeriesEditor m_baseForm = new FOG.GraphControls.FOGTimeSeriesEditor();
		#region Cstor
		
		public FOGTimeSeriesEditor()
		{
		}

		#endregion
		#region Com Registration Functions
		/// <summary>
		/// Called during COM registration. It passes the type on so the registry key can be built
		/// from its GUID.
		/// </summary>
		[ComRegisterFunction]
		[ComVisible(false)]
		private static void RegisterFunction(Type registerType)
		{
			ArcGISCategoryRegistration(registerType);
		}

		[ComUnregisterFunction]
		[ComVisible(false)]
		private static void UnregisterFunction(Type registerType)
		{
			ArcGISCategoryUnregistration(registerType);
		}

		private static void ArcGISCategoryRegistration(Type registerType)
		{
			// The doubled braces in the format string become literal braces, giving
			// HKEY_CLASSES_ROOT\CLSID\{659d5867-2d00-4524-982f-3d1980be2695}.
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxDockableWindows.Register(regKey);
		}

		private static void ArcGISCategoryUnregistration(Type registerType)
		{
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxDockableWindows.Unregister(regKey);
		}
		#endregion
		#region IDockableWindowDef Members

		public string Caption
		{
			get { return m_baseForm.Caption; }
		}

		public int ChildHWND
		{
			// Maps the interface's ChildHWND onto the form's ChildHwnd property.
			get { return m_baseForm.ChildHwnd; }
		}

		public string Name
		{
			get { return m_baseForm.Name; }
		}

		public void OnCreate(object hook)
		{
			// The ArcMap hook is passed to the form unchanged.
			m_baseForm.OnCreate(hook);
		}

		public void OnDestroy()
		{
			m_baseForm.OnDestroy();
		}

		public object UserData
		{
			get { return m_baseForm.UserData; }
		}
		#endregion
	}
}
