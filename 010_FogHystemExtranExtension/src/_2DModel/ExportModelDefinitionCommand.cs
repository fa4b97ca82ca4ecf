/*
 * Provides a COM-registered command that exports the model definition through
 * ModelDefinitionExportManager, which is driven by a dialog. The constructor sets the bitmap, the
 * caption and the command name. This command does not override IsEnabled, so its availability
 * depends only on the base class. OnClicked separates an abort, a validation failure and any other
 * error, and stays silent for a validation failure that carries no message.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7.FOG2DTools.Export;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("b5736457-276c-434d-bb89-d5a259761007")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.ExportModelDefinitionCommand")]
    public sealed class ExportModelDefinitionCommand : FogMxCommand
    {
        #region Constructor

        public ExportModelDefinitionCommand()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.ExportModelDefinition.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_ExportModelDefinitionCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.EXPORT_MODEL_DEFINITION_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                var manager = new ModelDefinitionExportManager(CurrentProjectStructure);
                // ExportWithDialog is called on a manager created for the current project
                // structure on each click.
                manager.ExportWithDialog();
            }
            catch (OperationAbortedException fogEx)
            {
                // An abort is reported as information with the exception's message.
                Context.ShowInfoMessage(fogEx.Message);
            }
            catch (FogValidationException fogEx)
            {
                // An empty or null message suppresses the dialog: a FogValidationException with
                // Message "" shows nothing at all.
                if (!String.IsNullOrEmpty(fogEx.Message))
                {
                    Context.ShowErrorMessage(fogEx.Message);
                }
            }
            catch (Exception ex)
            {
                // Any other exception is shown through the generic unknown-error dialog.
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        #endregion
    }
}
