/*
 * Provides a COM-registered command that opens the parameter set manager filtered to the
 * "Groundtypes" element, so ground classes can be edited. The constructor sets a table bitmap, the
 * caption and the command name. OnClicked builds an ApplicationContext from the structure's
 * application to get the window handle, then shows the manager with a filter. There is no
 * IsEnabled override, so availability depends only on the base class.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("4d019cd5-e06b-43ab-9398-73069b3a12a8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.GroundClassesCommand")]
    public sealed class GroundClassesCommand : FogMxCommand
    {
        #region Constructor

        public GroundClassesCommand()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.Table.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_GroundClassesCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.GROUND_CLASSES_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                IFogStructure structure = CurrentProject.Structure;
                // The context is created only to obtain ApplicationWnd for the call below.
                ApplicationContext appContext = new ApplicationContext(structure.Application);

                // The filter names the element "Groundtypes" and leaves Id null.
                var filter = new FogItemEditorFilter
                {
                    ElementName = "Groundtypes",
                    Id = null
                };

                // The application window handle and the filter are passed to the project's
                // ParameterSetManager.
                structure.ParameterSetManager.Show(appContext.ApplicationWnd, filter);
            }
            catch (Exception e)
            {
                // Any failure while opening the manager is shown as an unknown error.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        #endregion
    }
}
