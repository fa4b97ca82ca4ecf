/*
 * Edits the caller's RaingaugeAssignmentParameters in place: the constructor copies its two flags
 * into the checkboxes, and an OK click writes the checkbox states back before the dialog closes
 * with OK.
 */
using FOG.Interfaces;
using System;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
  internal sealed partial class RaingaugeAssignmentForm : StandardApplicationDialog
  {
    public RaingaugeAssignmentForm(RaingaugeAssignmentParameters assignmentParameters)
    {
      InitializeComponent();
      // The same instance the caller passed in is kept, so the caller reads any changes from its
      // own object.
      AssignmentParameters = assignmentParameters;
      chbSelectedOnly.Checked = AssignmentParameters.SelectedOnly;
      chbOverwriteExistingAssignments.Checked = AssignmentParameters.OverwriteExistingAssignments;
      DialogHelpCode = FogHelpCodes.AssignRaingauges;
    }

    public RaingaugeAssignmentParameters AssignmentParameters { get; private set; }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Cancel never runs this, so the passed object keeps its earlier values.
      AssignmentParameters.SelectedOnly =  chbSelectedOnly.Checked;
      AssignmentParameters.OverwriteExistingAssignments = chbOverwriteExistingAssignments.Checked;
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      ShowHelp();
    }
  }
}
