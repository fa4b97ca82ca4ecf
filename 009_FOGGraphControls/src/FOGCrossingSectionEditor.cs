/*
 * Dockable window of the crossing section editor, registered under its own name with a caption
 * from resources; its implementation is the one registered for IFogCrossSection.
 */
using FOG.Common.Properties;
using FOG.GraphControls.ArcMapCommons;
using FOG.Interfaces;

namespace FOG.GraphControls
{
	/// <summary>
	/// Прикрепляемое окно редактора поперечных сечений.
	/// </summary>
	public class FOGCrossingSectionEditor : FogDockableWindowForm
	{
		public FOGCrossingSectionEditor()
			: base("FOGCrossingSectionEditor", Resources.CAPTION_CROSSING_SECTION_EDITOR)
		{
		}

		/// <summary>
		/// Gives outside callers the base window's child handle.
		/// </summary>
		public int ChildHWND
		{
			get { return ChildHwnd; }
		}

		protected override IFogDockableWindowImpl GetImplementation(IDockableWindowImplementations implementations)
		{
			return implementations.GetImplementation<IFogCrossSection>();
		}
	}
}
