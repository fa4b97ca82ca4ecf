using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
	/// <summary>
	/// Network command that assigns values between network objects
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("705122ff-ee7c-4be0-94ec-87dad1c5773d")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Network.AssignValuesCommand")]
    public sealed class AssignValuesCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public AssignValuesCommand()
		{
            // The check button shows whether the assign toolbar, found by its ProgID string, is
            // docked.
            ButtonType = FogButtonTypes.Toolbar;
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, "FOG.Extension.Network.AssignToolbar");
            BitmapName = "FOG.Extension.Network.res.AssignValuesCommand.bmp";
			base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_AssignValuesCommand";

		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.ASSIGN_VALUES_COMMAND);
		}

		/// <summary>
		/// Determines if the button should be enabled or not. 
		/// </summary>
        protected override bool IsEnabled()
        {
            // Enabled only while the current project is being edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
		#endregion Methods 
	}
}
