/*
 * Implements a COM-registered toolbar that lists interpolation commands by ProgId. It shows four
 * level commands, then a group of two undo commands, then a help command. The caption is localized
 * from resources, while `Name` is a fixed identifier.
 */
using System.Runtime.InteropServices;
using FOG.Extension.Base;
using FOG.Extension.Properties;

namespace FOG.Extension.Network.Interpolate
{
	[Guid(InterpolateToolbar.GUID)]
	[ProgId(InterpolateToolbar.PROG_ID)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class InterpolateToolbar : FogApplicationToolbar
	{
		/// <summary>
		/// Kept as constants so the attributes above and other code can share the same identity
		/// strings.
		/// </summary>
		public const string GUID = "981EB2C7-2C2F-4309-936C-653FB227FB0A";

		public const string PROG_ID = "FOG.Extension.Network.InterpolateToolbar";

		public override string Caption
		{
			get { return MakeFullToolbarCaption(Resources.INTERPOLATE_TOOLBAR_CAPTION); }
		}

		public override string Name
		{
			get { return "FOGInterpolateToolbar"; }
		}

		public InterpolateToolbar()
		{
			AddItem("FOG.Extension.Network.LowestLevelOfManholesCommand");
			AddItem("FOG.Extension.Network.PipeInvertLevelCommand");
			AddItem("FOG.Extension.Network.TopLevelOfManholesCommand");
			AddItem("FOG.Extension.Network.PipeTopLevelCommand");
			// Starts a new group, so a separator comes before the undo commands.
			BeginGroup();
			AddItem("FOG.Extension.Network.UndoManholeLevelsCommand");
			AddItem("FOG.Extension.Network.UndoPipeLevelsCommand");
			BeginGroup();
			AddItem("FOG.Extension.Help.InterpolateHelpCommand");
		}
	}
}
