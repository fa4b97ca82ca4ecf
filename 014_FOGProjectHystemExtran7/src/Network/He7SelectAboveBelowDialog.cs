/*
 * Lets the user pick a selection direction (above or below) and stop options, editing the
 * He7AboveBelowSelectionParameters object placed in Parameters. The constructor binds each check
 * box and the radio pair to one property of that object through a mediator, and OnLoad hands
 * Parameters to the mediator so the controls show and edit it. The CheckedChanged handlers keep
 * the options consistent by clearing and disabling conflicting boxes and by writing false straight
 * into Parameters.
 */
namespace FOG.Project.HystemExtran7.Network {
using FOG.Project.GUI.RowProviderStrategies;
using System;
using System.Windows.Forms;
using FOG.Common;

internal partial class He7SelectAboveBelowDialog : StandardApplicationDialog {
	/// <summary>
	/// Holds the control-to-property bindings; it is given its current item only in OnLoad.
	/// </summary>
	private readonly FogDataItemControlMediator<He7AboveBelowSelectionParameters> m_mediator;

	public He7SelectAboveBelowDialog() {
		this.InitializeComponent();
		this.DialogHelpCode = FOG.Interfaces.FogHelpCodes.SelectBelowAboveDialog;
		m_mediator = new FOG.Project.GUI.RowProviderStrategies.FogDataItemControlMediator<He7AboveBelowSelectionParameters>();
		m_mediator.BindCheckBoxToProperty(m_chkEndOnStructure, (CheckBox box, He7AboveBelowSelectionParameters parameters) => { box.Checked = parameters.StopOnStructure; }, (CheckBox box, He7AboveBelowSelectionParameters parameters) => parameters.StopOnStructure = box.Checked );
		m_mediator.BindCheckBoxToProperty(m_chkEndOnWeir, (CheckBox box, He7AboveBelowSelectionParameters parameters) => { box.Checked = parameters.StopOnWeir; }, (CheckBox box, He7AboveBelowSelectionParameters parameters) => parameters.StopOnWeir = box.Checked );
		m_mediator.BindCheckBoxToProperty(m_chkEndOnInactiveElement, (CheckBox box, He7AboveBelowSelectionParameters parameters) => { box.Checked = parameters.StopOnInactiveElement; }, (CheckBox box, He7AboveBelowSelectionParameters parameters) => parameters.StopOnInactiveElement = box.Checked );
		m_mediator.BindCheckBoxToProperty(m_chkEntireSubnetwork, (CheckBox box, He7AboveBelowSelectionParameters parameters) => { box.Checked = parameters.SelectEntireSubnetwork; }, (CheckBox box, He7AboveBelowSelectionParameters parameters) => parameters.SelectEntireSubnetwork = box.Checked );
		// The setter checks exactly one of the pair from IsAboveDirectionSelected, and the getter
		// stores true only when the above button is checked.
		m_mediator.Bind(new FOG.Project.GUI.RowProviderStrategies.FogRadioPairBinding<He7AboveBelowSelectionParameters>(m_rbtnAbove,m_rbtnBelow) {
			ControlSetter = (RadioButton yesBox, RadioButton noBox, He7AboveBelowSelectionParameters parameters) => { yesBox.Checked = parameters.IsAboveDirectionSelected; noBox.Checked = !parameters.IsAboveDirectionSelected; },
			ControlGetter = (RadioButton yesBox, RadioButton noBox, He7AboveBelowSelectionParameters parameters) => parameters.IsAboveDirectionSelected = yesBox.Checked
		});
	}

	public He7AboveBelowSelectionParameters Parameters { get; set; }

	protected override void OnLoad(EventArgs e) {
		base.OnLoad(e);
		// Parameters is read only here, so assigning it after the form has loaded is not shown by
		// the controls.
		m_mediator.Initialize();
		m_mediator.CurrentItem = this.Parameters;
	}

	protected override void OnKeyDown(KeyEventArgs e) {
		base.OnKeyDown(e);
		// Only keys that base processing left unhandled count, and only when the form is shown
		// modeless.
		if (!e.Handled && !this.Modal) {
			if (e.KeyCode == Keys.Return) {
				m_btnOK.PerformClick();
			}
			else if (e.KeyCode == Keys.Escape) {
				m_btnCancel.PerformClick();
			}
		}
	}

	private void btnHelp_Click(object sender, EventArgs e) {
		this.ShowHelp();
	}

	private void m_btnOK_Click(object sender, EventArgs e) {
		// Close is called as well because setting DialogResult alone does not close a modeless
		// form.
		this.DialogResult = DialogResult.OK;
		this.Close();
	}

	private void m_btnCancel_Click(object sender, EventArgs e) {
		this.DialogResult = DialogResult.Cancel;
		this.Close();
	}

	/// <summary>
	/// Ending on a structure excludes ending on a weir: checking it clears and disables the weir
	/// box, and unchecking it enables the box again.
	/// </summary>
	private void m_chkEndOnStructure_CheckedChanged(object sender, EventArgs e) {
		if(m_chkEndOnStructure.Checked) {
			m_chkEndOnWeir.Checked = false;
			Parameters.StopOnWeir = false;
		}
		m_chkEndOnWeir.Enabled = !m_chkEndOnStructure.Checked;
	}

	/// <summary>
	/// Selecting the whole subnetwork turns off all three stop options. Unchecking it enables all
	/// three again; the structure box was already cleared, so the weir box can stay enabled.
	/// </summary>
	private void m_chkEntireSubnetwork_CheckedChanged(object sender, EventArgs e) {
		if (m_chkEntireSubnetwork.Checked) {
			m_chkEndOnInactiveElement.Checked = false;
			Parameters.StopOnInactiveElement = false;
			m_chkEndOnWeir.Checked = false;
			Parameters.StopOnWeir = false;
			m_chkEndOnStructure.Checked = false;
			Parameters.StopOnStructure = false;
		}
		m_chkEndOnInactiveElement.Enabled = m_chkEndOnWeir.Enabled = m_chkEndOnStructure.Enabled = !m_chkEntireSubnetwork.Checked;
	}

}
}
