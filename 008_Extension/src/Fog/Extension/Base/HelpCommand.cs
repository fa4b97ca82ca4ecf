/*
 * Defines the command that opens the help content. Its caption is a resource template filled with
 * the application name, and the command is enabled at all times. A click asks the extension's help
 * factory for its current help object and shows its content.
 */
using System;
using System.Linq;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.ApplicationManagement;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    /// <summary>
    /// Summary description for HelpCommand.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.HelpCommand")]
    [System.Runtime.InteropServices.Guid("A0343DBC-8C36-4a02-B654-C46C704267FE")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class HelpCommand : FogMxCommand
    {
        public HelpCommand()
        {
            this.BitmapName = "FOG.Extension.Base.res.HelpCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "Base_HelpCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // The caption is built from the template and
            // AbstractApplicationDescription.ApplicationName, registered under
            // ProjectTypes.Unknown.
            this.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                          new String[]
                                              {
                                                  String.Format(Resources.HELP_COMMAND_TEMPLATE, AbstractApplicationDescription.ApplicationName),
                                              });
        }

        protected override void OnClicked()
        {
            try
            {
                // Any exception raised while reaching or showing the help is caught and discarded,
                // so a click never produces an error message.
                this.Extension.HelpFactory.Current.ShowContent();
            }
            catch (System.Exception)
            {
            }
        }

        protected override bool IsEnabled()
        {
            // Returns true without consulting base.IsEnabled, so the base enabling conditions do
            // not apply.
            return true;
        }
    }
}
