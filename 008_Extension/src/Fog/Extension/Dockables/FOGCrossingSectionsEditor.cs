/*
 * Exposes the crossing sections editor form to ArcMap as a dockable window. Every
 * IDockableWindowDef member forwards to one FOGCrossingSectionEditor instance, which is built
 * together with this definition. Registering or unregistering the assembly for COM calls the
 * static hooks, which add or remove the class's CLSID key in ArcMap's dockable window category.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using FOG.GraphControls;

namespace FOG.Extension.Dockables
{
	/// <summary>
	/// Summary description for FOGCrossingSectionsEditor.
	/// </summary>
	[ProgId("FOG.GraphControls.CrossingSectionsEditor")]
	[Guid ("BD2CCB37-8EED-46b3-A48E-3199A093E07C")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class FOGCrossingSectionsEditor : IDockableWindowDef
	{
		/// <summary>
		/// Created when the definition object is constructed, before ArcMap calls OnCreate.
		/// Caption, Name, ChildHWND and UserData all read from this instance.
		/// </summary>
		private FOGCrossingSectionEditor m_baseForm = new FOGCrossingSectionEditor();
		#region Cstor
		public FOGCrossingSectionsEditor()
		{
		}
		#endregion
		#region Com Registration Functions
		
		/// <summary>
		/// COM registration calls this with the class type. The private helper does the category
		/// work.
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
			// The doubled braces produce literal braces, so the key looks like
			// HKEY_CLASSES_ROOT\CLSID\{bd2ccb37-8eed-46b3-a48e-3199a093e07c}.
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
			get { return m_baseForm.ChildHWND; }
		}

		public string Name
		{
			get { return m_baseForm.Name; }
		}

		/// <summary>
		/// ArcMap's hook object is passed on unchanged. The form uses it to reach the application.
		/// </summary>
		public void OnCreate(object hook)
		{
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
