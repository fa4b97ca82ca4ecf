/*
 * Defines the computation toolbar. The constructor registers three items by ProgID in display
 * order, separated by two BeginGroup calls, and Caption and Name give its text and fixed name.
 * ComputationToolbarOnOffCommand passes PROG_ID to SetDockedToolBarProgIDs, so the constant must
 * keep matching the ProgId attribute.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Base;

namespace FOG.Extension.Simulation
{
	/// <summary>
	/// Computation toolbar.
	/// </summary>
    [Guid("6445FA2A-2F1A-4628-A218-667590A0F824")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Simulation.ComputationToolbar")]
    public sealed class ComputationToolbar : FogApplicationToolbar
	{
		#region Constants (2) 

        /// <summary>
        /// Needed for ProgIDs
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Simulation.ComputationToolbar";

		/// <summary>
        /// Needed for GUIDs
        /// </summary>
        public const string GUID = "6445FA2A-2F1A-4628-A218-667590A0F824";

		#endregion Constants 

		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public ComputationToolbar()
		{
            // Unlike the other two items, this ProgID lies outside the FOG.Extension namespace.
            AddItem("FOG.Project.HystemExtran7.Commands.SimulationParametersCommand");
            BeginGroup();
            AddItem("FOG.Extension.Simulation.SimulationStartCommand");
            BeginGroup();
            AddItem("FOG.Extension.Help.SimulationHelpCommand");
		}

		#endregion Constructors 
        public override string Caption
        {
            // The caption text comes from the COMPUTATION_TOOLBAR resource, passed through
            // MakeFullToolbarCaption on each read.
            get { return MakeFullToolbarCaption(Properties.Resources.COMPUTATION_TOOLBAR); }
        }

        public override string Name
        {
            get { return "ComputationToolbar"; }
        }
    }
}
