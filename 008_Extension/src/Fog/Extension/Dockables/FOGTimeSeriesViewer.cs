/*
 * Exposes the time series viewer form to ArcMap as a dockable window. A FormTimeSeriesViewer is
 * created along with this definition, and each IDockableWindowDef property or callback forwards to
 * it. During COM registration and unregistration, the static hooks add or remove the class CLSID
 * in ArcMap's dockable window category.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using FOG.GraphControls;

namespace FOG.Extension.Dockables
{
	/// <summary>
	/// Summary description for FOGTimeSeriesViewer.
	/// </summary>
	[ProgId("FOG.GraphControls.TimeSeriesViewer")]
	[Guid ("BC510692-0B70-4df7-8A61-7E0EC28DB8CD")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class FOGTimeSeriesViewer : IDockableWindowDef
	{
		/// <summary>
		/// The single form behind this window. Every interface member below reads from or calls
		/// this instance.
		/// </summary>
		private FormTimeSeriesViewer m_baseForm = new FormTimeSeriesViewer();
		#region Cstor
		
		public FOGTimeSeriesViewer()
		{
		}

		#endregion
		#region Com Registration Functions
		/// <summary>
		/// Runs when the assembly is registered for COM. The type argument supplies the GUID used
		/// in the registry key.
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
			// Builds HKEY_CLASSES_ROOT\CLSID\{guid}. The {{ and }} in the format string become
			// literal braces around the GUID text.
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxDockableWindows.Register(regKey);
		}

		private static void ArcGISCategoryUnregistration(Type registerType)
		{
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			// Removal uses the same key text as registration, so both paths must stay in step.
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
			get { return m_baseForm.ChildHWND; }
		}

		public string Name
		{
			get { return m_baseForm.Name; }
		}

		public void OnCreate(object hook)
		{
			// Creation is handed to the form, which gets the ArcMap hook as is.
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
