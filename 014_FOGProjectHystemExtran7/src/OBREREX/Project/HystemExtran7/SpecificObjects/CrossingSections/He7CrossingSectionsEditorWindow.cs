/*
 * Exposes a crossing-section editor form as a COM-visible ArcGIS dockable window. The form is
 * created together with the window and handed to InitializeControl, and every add-in property and
 * lifecycle call is forwarded to it.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("OBREREX.GraphControls.He7CrossingSectionsEditorWindow")]
	[Guid("F4C9BC86-88F8-43d2-80C2-D94F9D37D543")]
	public sealed class He7CrossingSectionsEditorWindow : HeCoreCrossSectionEditorWindow, IDockableWindowDef
	{
		private He7CrossingSectionEditor m_baseForm = new He7CrossingSectionEditor();
		public He7CrossingSectionsEditorWindow()
		{
			InitializeControl(m_baseForm);
		}

		#region Specific Addin Properties And Methods

		public string Caption
		{
			get { return m_baseForm.Caption; }
		}

		public int ChildHWND
		{
			get { return m_baseForm.ChildHwnd; }
		}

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

		#region IDockableWindowDef Members

		/// <summary>
		/// The explicit interface Name returns the inherited Name, not the form's Caption.
		/// </summary>
		string IDockableWindowDef.Name
		{
			get { return Name; }
		}

		#endregion
	}
}
