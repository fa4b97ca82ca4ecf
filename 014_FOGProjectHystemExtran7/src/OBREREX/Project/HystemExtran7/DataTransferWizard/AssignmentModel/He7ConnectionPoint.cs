/*
 * Pairs an inlet ID with the runoff summary calculated for it, as two settable properties.
 */
using FOG.Project.HystemExtran7.Catchment.Calculation;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	internal class He7ConnectionPoint
	{
		public He7CalculatedRunoffSummary RunoffSummary { get; set; }
		public string InletId { get; set; }
	}
}
