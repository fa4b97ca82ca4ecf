/*
 * Exposes the longitudinal profile form to ArcMap as a dockable window. The definition owns one
 * readonly FormLongitudalProfile and forwards every IDockableWindowDef member to it. The static
 * COM hooks add or remove the class in ArcMap's dockable window category, keyed by its CLSID.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using FOG.GraphControls;

namespace FOG.Extension
{
	/// <summary>
	/// Summary description for FOGLongitudinalProfile.
	/// </summary>
	[ProgId("FOG.GraphControls.LongitudinalProfile")]
	[Guid ("7DF5450D-59A4-4b54-8CD8-EB0D1AD552C7")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class FOGLongitudinalProfile : IDockableWindowDef
	{
		/// <summary>
		/// Readonly, so the form that answers ArcMap's queries and callbacks stays the same
		/// instance for the life of this object.
		/// </summary>
		private readonly FormLongitudalProfile m_baseForm = new FormLongitudalProfile();
		#region Cstor
		
		public FOGLongitudinalProfile()
		{
		}

		#endregion
		#region Com Registration Functions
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
			// In the interpolated string, {{ and }} give literal braces and the middle {…} inserts
			// the GUID, for example
			// HKEY_CLASSES_ROOT\CLSID\{7df5450d-59a4-4b54-8cd8-eb0d1ad552c7}.
			string regKey = $"HKEY_CLASSES_ROOT\\CLSID\\{{{registerType.GUID}}}";
			MxDockableWindows.Register(regKey);
		}

		private static void ArcGISCategoryUnregistration(Type registerType)
		{
			string regKey = $"HKEY_CLASSES_ROOT\\CLSID\\{{{registerType.GUID}}}";
			MxDockableWindows.Unregister(regKey);
		}
		#endregion
		#region IDockableWindowDef Members

		public string Caption => m_baseForm.Caption;

	    /// <summary>
	    /// The interface spells the property ChildHWND, while the form exposes ChildHwnd.
	    /// </summary>
	    public int ChildHWND => m_baseForm.ChildHwnd;

	    public string Name => m_baseForm.Name;

	    public void OnCreate(object hook)
		{
			// The ArcMap hook is forwarded unchanged to the form's own OnCreate.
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
