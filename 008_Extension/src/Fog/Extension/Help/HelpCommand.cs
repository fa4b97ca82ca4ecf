/*
 * Shared base for help commands: each subclass gets a common bitmap and a name built from its
 * runtime type, stays enabled, and on click shows the current help content, with any failure
 * reported as a warning.
 */
using System;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace Fog.Extension.Help
{
    public abstract class HelpCommand : FogMxCommand
    {
        protected HelpCommand()
        {
            BitmapName = "Fog.Extension.Help.res.HelpCommand.bmp";
            // A subclass named About gets the command name Help_About, because GetType returns the
            // runtime subclass.
            CommandName = "Help_" + this.GetType().Name;
        }

        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // Forbidden usage skips the base check; every other value still goes to it.
            if (demoMode == DemoModeUsage.Forbidden)
            {
                return;
            }

            base.ValidateDemoMode(demoMode);
        }

        protected override void OnClicked()
        {
            try
            {
                this.Extension.HelpFactory.Current.ShowContent();
            }
            catch (Exception ex)
            {
                this.Context.ShowWarningMessage(ex.Message);
            }
        }

        protected override bool IsEnabled()
        {
            return true;
        }
    }
}
