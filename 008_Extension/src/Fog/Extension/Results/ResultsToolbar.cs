/*
 * Defines the results toolbar. The constructor registers eight items by ProgID in display order,
 * with four BeginGroup calls between them, and Caption and Name give its text and fixed name.
 * ResultsToolbarCommand passes PROG_ID to SetDockedToolBarProgIDs, so the constant must keep
 * matching the ProgId attribute.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Extension.Base;
using FOG.Common;

namespace FOG.Extension.Results
{
	/// <summary>
	/// A toolbar that gives access to simulation utilities.
	/// </summary>
	[Guid("0FF391C6-A1E0-4bb2-B428-14D26EB10D68")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[ProgId("FOG.Extension.Results.ResultsToolbar")]
	public sealed class ResultsToolbar : FogApplicationToolbar
	{
		#region Constants (2) 

		/// <summary>
		/// Needed for ProgIDs
		/// </summary>
		public const string PROG_ID = "FOG.Extension.Results.ResultsToolbar";

		/// <summary>
		/// Needed for GUIDs
		/// </summary>
		public const string GUID = "0FF391C6-A1E0-4bb2-B428-14D26EB10D68";

		#endregion Constants 

		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public ResultsToolbar()
		{
			// ResultsManagerCommand, ResultsLayersCommand and ResultReportsCommand are registered
			// by the same strings as their ProgId attributes, so these strings must stay in step
			// with those attributes.
			AddItem("FOG.Extension.Simulation.ResultsManagerCommand");
			AddItem("FOG.Extension.Simulation.ResultsLayersCommand");
			BeginGroup();
			AddItem("FOG.Extension.Simulation.ResultTimeSeriesCombobox");
			AddItem("FOG.Extension.Simulation.TimeSeriesViewerTool");
			AddItem("FOG.Extension.Network.TimeSeriesEditorCommand");
			BeginGroup();
			AddItem("FOG.Extension.Results.ResultReportsCommand");
			BeginGroup();
			AddItem("FOG.Extension.TimeManagement.TimeManagementToolbarCommand");
			BeginGroup();
			AddItem("FOG.Extension.Help.SimulationResultsHelpCommand");
		}

		#endregion Constructors 
        public override string Caption
        {
            get { return MakeFullToolbarCaption(Properties.Resources.RESULTS_TOOLBAR_CAPTION); }
        }

        public override string Name
        {
            // This fixed name differs from the class name and is returned as is, not taken from
            // resources.
            get { return "FOGResultsToolbar"; }
        }
    }
}
