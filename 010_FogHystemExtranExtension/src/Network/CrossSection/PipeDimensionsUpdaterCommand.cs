/*
 * Updates pipe dimensions by running a PipeDimensionUpdater on the current project structure.
 * Caption and tooltip come from the HystemExtran7 project resources. IsEnabled is not overridden,
 * so enabling follows FogMxCommand. Exceptions from the updater are not caught here.
 */
using Fog.Extension.Impl;
using FOG.Project.HystemExtran7.Network.CrossSection;
using FOG.Interfaces;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Network.CrossSection
{
    [ComVisible(true)]
    [Guid("A52E4286-ED5E-4809-85F5-8970F0FBF9E1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.CrossSection.PipeDimensionsUpdaterCommand")]
    public sealed class PipeDimensionsUpdaterCommand : FogMxCommand
    {
        public PipeDimensionsUpdaterCommand()
        {
            ResetCaptionMessageTooltip();

            CommandName = "Fog_HystemExtran_Extension_Network_CrossSection_PipeDimensionsUpdaterCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Project.HystemExtran7.Properties.Resources.UPDATE_PIPE_DIMENSIONS_COMMAND);
        }

        protected override void OnClicked()
        {
            // A new updater is made per click, so nothing is kept between runs.
            new PipeDimensionUpdater(CurrentProjectStructure).UpdatePipeDimensions();
        }
    }
}
