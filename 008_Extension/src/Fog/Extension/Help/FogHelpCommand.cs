/*
 * Defines a base help command and eleven COM-registered subclasses, one per help toolbar button.
 * Each subclass only sets its caption from its own resource string and overrides `HelpCode`. A
 * click asks the extension's current help system to show the topic for that code. Every subclass
 * shown returns `FogHelpCodes.Unknown`, the same value as the base. Help commands are always
 * enabled and stay usable when demo mode forbids a command.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;

namespace FOG.Extension.Help
{
	/// <summary>
	/// Holds all shared help behaviour; subclasses differ only in caption and the topic code they
	/// return.
	/// </summary>
	public abstract class HelpCommand : FogMxCommand
	{
		public HelpCommand()
		{
			// Every help command uses this one bitmap from the ProjectManagement resources.
			BitmapName =
				"FOG.Extension.ProjectManagement.res.HelpCommand.bmp";

			ResetCategory();
			// The name comes from the runtime type, so `ToolsHelpCommand` gets
			// `Help_ToolsHelpCommand` without setting a name itself.
			m_commandName = "Help_" + GetType().Name;
		}

		/// <summary>
		/// Topic key passed to `ShowTopic` on click; subclasses override it to pick their topic.
		/// </summary>
		protected virtual FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}

		/// <summary>
		/// A `Forbidden` demo usage returns early instead of going to the base check, so help stays
		/// available in demo; other usages get the normal check.
		/// </summary>
		protected override void ValidateDemoMode(DemoModeUsage demoMode)
		{
			if (demoMode == DemoModeUsage.Forbidden)
			{
				// help command is allowed in demo
				return;
			}
			// all other commands are not in demo mode.
			base.ValidateDemoMode(demoMode);
		}

		protected override void OnClicked()
		{
			try
			{
				// Looks up `HelpFactory.Current` on each click rather than caching it, and passes
				// null as the first `ShowTopic` argument.
				IHelpSystem help = Extension.HelpFactory.Current;
				help.ShowTopic(null, HelpCode);				
			}
			catch (Exception ex)
			{
				// Help failures show only the exception message, as a warning rather than an
				// error.
				Context.ShowWarningMessage(ex.Message);
			}
		}

		protected override bool IsEnabled()
		{
			// Skips `base.IsEnabled`, so help is enabled whatever the project state.
			return true;
		}
	}

	/// <summary>
	/// Registered under its own GUID and ProgId so a toolbar can add it by ProgId string.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("FEB4B8F6-88FD-4f39-BC30-F47EB538A8C3")]
	[ComVisible(true)]
	[ProgId("FOG.Extension.Help.ProjectManagementHelpCommand")]
	public class ProjectManagementHelpCommand : HelpCommand
	{
		/// <summary>
		/// The caption is set here because the base constructor sets only the bitmap, category and
		/// name.
		/// </summary>
		public ProjectManagementHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.PROJECT_MANAGEMENT_HELP_COMMAND);
		}

		/// <summary>
		/// Returns the same `Unknown` code as the base, so this override does not change the topic
		/// requested.
		/// </summary>
		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	/// <summary>
	/// Same pattern as the other subclasses: own COM identity, own caption resource, `Unknown`
	/// topic.
	/// </summary>
	[Guid("92A5346D-031D-4ab3-846E-E8522D2DF709")]
	[ProgId("FOG.Extension.Help.ToolsHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ToolsHelpCommand : HelpCommand
	{
		public ToolsHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.TOOLS_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	[Guid("2D579FBF-C8AD-446e-88F6-B3BA0FD89ED0")]
	[ProgId("FOG.Extension.Help.SelectionHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SelectionHelpCommand : HelpCommand
	{
		/// <summary>
		/// The caption comes from `SELECTION_HELP_COMMAND`, with `ProjectTypes.Unknown` as the
		/// project type.
		/// </summary>
		public SelectionHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.SELECTION_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	[Guid("A47EDE03-0CF1-4fd9-AE89-540E3B428116")]
	[ProgId("FOG.Extension.Help.InfoGroupEditHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class InfoGroupEditHelpCommand : HelpCommand
	{
		public InfoGroupEditHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.INFO_GROUP_EDIT_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	/// <summary>
	/// Catchment help button; structurally identical to its siblings.
	/// </summary>
	[Guid("1DBAFA75-6705-41c4-A1CD-E42F380974F5")]
	[ProgId("FOG.Extension.Help.CatchmentHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CatchmentHelpCommand : HelpCommand
	{
		public CatchmentHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.CATCHMENT_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	[Guid("CF568E3B-8EC1-40c0-8EB3-CB470DA848EE")]
	[ProgId("FOG.Extension.Help.DesignCatchmentHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class DesignCatchmentHelpCommand : HelpCommand
	{
		public DesignCatchmentHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.DESIGN_CATCHMENT_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	/// <summary>
	/// The caption resource is `DESIGN_CONNECTION_POINTS_HELP_COMMAND`, plural, unlike the class
	/// name.
	/// </summary>
	[Guid("52F4C0F4-51BE-4342-8F37-795129804417")]
	[ProgId("FOG.Extension.Help.DesignConnectionPointHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class DesignConnectionPointHelpCommand : HelpCommand
	{
		public DesignConnectionPointHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.DESIGN_CONNECTION_POINTS_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	[Guid("02F9688D-491D-45b9-A4DA-EB2586B3FBF9")]
	[ComVisible(true)]
	[ProgId("FOG.Extension.Help.SimulationHelpCommand")]
	public class SimulationHelpCommand : HelpCommand
	{
		public SimulationHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.SIMULATION_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	/// <summary>
	/// Network help button; its caption comes from `NETWORK_HELP_COMMAND`.
	/// </summary>
	[Guid("ED14AA6F-7CCE-472a-9423-17BCDABB540B")]
	[ProgId("FOG.Extension.Help.NetworkHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class NetworkHelpCommand : HelpCommand
	{
		public NetworkHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.NETWORK_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	[Guid("F40D52DF-8704-4aec-AFD4-16744287B63B")]
	[ProgId("FOG.Extension.Help.DesignNetworkHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class DesignNetworkHelpCommand : HelpCommand
	{
		public DesignNetworkHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.DESIGN_NETWORK_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}

	/// <summary>
	/// Assign help button, the last of the eleven help commands in this file.
	/// </summary>
	[Guid("90BB9FAB-0DDB-49d2-A544-8B79826A4212")]
	[ProgId("FOG.Extension.Help.AssignHelpCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class AssignHelpCommand : HelpCommand
	{
		public AssignHelpCommand()
		{
			ResetCaptionMessageTooltip();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.ASSIGN_HELP_COMMAND);
		}

		protected override FogHelpCodes HelpCode
		{
			get
			{
				return FogHelpCodes.Unknown;
			}
		}
	}
}
