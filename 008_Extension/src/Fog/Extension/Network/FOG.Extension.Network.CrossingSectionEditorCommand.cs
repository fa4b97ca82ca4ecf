using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
	/// <summary>
	/// Crossing section editor command
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2C254077-092F-4ca7-AA26-249FDBE7B3DD")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Network.CrossingSectionEditorCommand")]
    public sealed class CrossingSectionEditorCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public CrossingSectionEditorCommand()
		{
			BitmapName = "FOG.Extension.Network.res.CrossingSectionEditor.bmp";
			base.ResetCategory();
			ResetCaptionMessageTooltip();
            m_commandName = "Network_CrossingSectionEditorCommand";
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            // One caption is used for every project type.
            SetCaptionMessageTooltip( ProjectTypes.Unknown, Resources.CROSSING_SECTION_EDITOR_COMMAND );
		}

		/// <summary>
		/// Actions to perform when the button is clicked.
		/// </summary>
		protected override void OnClicked()
		{
            ((IFOGSpecificObjectTypedCollection<IFOGSpecificObject>)CurrentProject.Structure.CrossingSections).Editor.ShowWindow(true);
        }

		/// <summary>
		/// Determines if the button should be enabled or not. 
		/// </summary>
		protected override bool IsEnabled()
		{
            // Both the element and its feature class must exist, because the editor works on that
            // feature class.
            IFogStructure structure = CurrentProjectStructure;
            return base.IsEnabled() && structure != null &&
                   structure[StructureConstants.CrossSections.ELEMENT_NAME] != null && 
                   structure[StructureConstants.CrossSections.ELEMENT_NAME].ESRIFeatureClass != null;
		}

		#endregion Methods 
	}
}
