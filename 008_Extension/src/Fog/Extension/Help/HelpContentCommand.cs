using Fog.Application;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Common;
using FOG.Interfaces;
using System;

namespace Fog.Extension.Help
{
	/// <summary>
	/// Abstract command, that shows the help content.
	/// </summary>
	public abstract class HelpContentCommand : FogMxCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HelpContentCommand"/> class.
		/// </summary>
		protected HelpContentCommand()
		{
			// An embedded resource name in this assembly.
			BitmapName = "Fog.Extension.Help.res.HelpCommand.bmp";
			// Texts are registered under Unknown, so the same caption applies to every project
			// type.
			ResetCaptionMessageTooltip();
			CommandName = "Base_HelpCommand";
		}

		/// <summary>Sets the caption, message and tooltip of the help command.</summary>
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, String.Format(Resources.HELP_COMMAND_TEMPLATE,
			                                                               AbstractApplicationDescription.ApplicationName));
		}

		/// <summary>
		/// Performs current specifig command on click.
		/// </summary>
		protected override void OnClicked()
		{
            try
            {
                // Failures while showing help are ignored silently.
                Extension.HelpFactory.Current.ShowContent();
            }
            catch (Exception)
            {
                // pass
            }
		}

	    /// <inheritdoc cref="FogMxCommand.IsEnabled"/>
	    protected override bool IsEnabled()
	    {
	        // Always enabled, even without a logged-in user. A click still passes through the
	        // licence and demo checks in FogMxCommand.OnClick.
	        return true;
	    }
	}
}
