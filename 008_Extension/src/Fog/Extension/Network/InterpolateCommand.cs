using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
	/// <summary>
	/// Interpolates trough and trough links data into x,y and z projection of trough and trough links.
	/// </summary>
    [Guid("CCFF6766-5F76-40ed-8189-8D54D29BBAD3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Network.InterpolateCommand")]
    public sealed class InterpolateCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public InterpolateCommand()
		{
            // Shows or hides the interpolate toolbar, found by its ProgID string.
            ButtonType = FogButtonTypes.Toolbar;
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, "FOG.Extension.Network.InterpolateToolbar");
			BitmapName = "FOG.Extension.Network.res.InterpolateCommand.bmp";
			base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_InterpolateCommand";
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.INTERPOLATE_COMMAND);
		}

		/// <summary>
		/// Determines if the button should be enabled or not. 
		/// </summary>
		protected override bool IsEnabled()
		{
            // Interpolation is enabled only while the current project is being edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
		#endregion Methods 



	}
}
