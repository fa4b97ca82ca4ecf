/*
 * Runs the network's create-missing-manholes operation on the current project from a button that
 * is enabled only while the editor is editing that project. The outcome is reported by exception
 * type: cancellation and not-applicable data become information messages, and anything else
 * becomes an error message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
    [ComVisible(true)]
    [Guid("E3BD3F20-AFF3-402b-BCEA-D02A554A2D4C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Network.CreateMissingManholesCommand")]
    public sealed class CreateMissingManholesCommand : FogMxCommand
    {
        public CreateMissingManholesCommand()
        {
            this.BitmapName = "FOG.Extension.Network.Design.res.CreateMissingManholesCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOG_Extension_Network_CreateMissingManholesCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.CREATE_MISSING_MANHOLES_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                this.CurrentProject.Structure.Network.CreateMissingManholes();
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(Common.Properties.Resources.USER_CANCELED);
            }
            catch (NotApplicableDataException exc)
            {
                Context.ShowInfoMessage(exc.Message);
            }
            catch(Exception exc)
            {
                // ToString includes the exception type and stack trace, not just the message.
                Context.ShowErrorMessage(exc.ToString());
            }
        }
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
