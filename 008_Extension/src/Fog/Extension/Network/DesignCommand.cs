using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
	/// <summary>
	/// Network command for drawing network objects  
	/// </summary>
    [Guid("696B622D-E2C4-4a3a-B9A3-95755D9E5A1C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Network.DesignCommand")]
    public sealed class DesignCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public DesignCommand()
		{
			// Toggles the network design toolbar, found by its ProgID string.
			ButtonType = FogButtonTypes.Toolbar;
            // The same toolbar is used for every project type.
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, "FOG.Extension.Network.NetworkDesignToolbar");
			BitmapName = "FOG.Extension.Network.res.DesignCommand.bmp";
			base.ResetCategory();
			ResetCaptionMessageTooltip();
            m_commandName = "Network_DesignCommand";
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.DESIGN_COMMAND);
		}

		#endregion Methods 
	}
}
