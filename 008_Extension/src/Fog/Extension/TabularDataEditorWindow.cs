/*
 * Exposes the tabular data editor form to ArcMap as a dockable window. Every IDockableWindowDef
 * member forwards to one readonly FogOldTabularDataEditor created with this definition. The static
 * COM hooks add or remove the class CLSID in ArcMap's dockable window category when the assembly
 * is registered or unregistered.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using System.Resources;
using FOG.GraphControls;
using FOG.GraphControls.ArcMapCommons;
using FOG.GraphControls.Controls;

namespace FOG.Extension
{
	/// <summary>
	/// Summary description for FOGOldDataEditor.
	/// </summary>
	[Guid ("43CB4C7A-9701-4ff6-8B53-B7D24CD7D1A4")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[ProgId("FOG.GraphControls.TabularDatasEditor")]
	public sealed class TabularDataEditorWindow : IDockableWindowDef
	{
        /// <summary>
        /// Readonly, so ArcMap's calls always reach the form instance created here.
        /// </summary>
        private readonly FogOldTabularDataEditor m_baseForm = new FogOldTabularDataEditor();
		#region Cstor
		public TabularDataEditorWindow()
		{
		}
		#endregion
		#region Com Registration Functions
		/// <summary>
		/// The blank line after the attributes does not detach them. Both still apply to
		/// RegisterFunction.
		/// </summary>
		[ComVisible(false)]
		[ComRegisterFunction]

		private static void RegisterFunction(Type registerType)
		{
			ArcGISCategoryRegistration(registerType);
		}
		[ComVisible(false)]
		[ComUnregisterFunction]
		private static void UnregisterFunction(Type registerType)
		{
			ArcGISCategoryUnregistration(registerType);
		}

		private static void ArcGISCategoryRegistration(Type registerType)
		{
			// The doubled braces become literal braces, giving
			// HKEY_CLASSES_ROOT\CLSID\{43cb4c7a-9701-4ff6-8b53-b7d24cd7d1a4}.
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxDockableWindows.Register(regKey);
		}

		private static void ArcGISCategoryUnregistration(Type registerType)
		{
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			// Unregistration builds the same key text as registration, so the entry it removes is
			// the one that was added.
			MxDockableWindows.Unregister(regKey);
		}
		#endregion
		#region IDockableWindowDef Members

		public string Caption => m_baseForm.Caption;

	    /// <summary>
	    /// The interface's ChildHWND is served by the form's ChildHwnd.
	    /// </summary>
	    public int ChildHWND => m_baseForm.ChildHwnd;

	    public string Name => m_baseForm.Name;

	    public void OnCreate(object hook)
		{
			// ArcMap's hook is handed to the form unchanged.
			m_baseForm.OnCreate(hook);
		}

		public void OnDestroy()
		{
			m_baseForm.OnDestroy();
		}

	    public object UserData => m_baseForm.UserData;

	    #endregion
	}
}
