/*
 * Modal field mapping dialog: it shows above a parent, holds the field pairs and default values,
 * and reports a match count and whether required fields are mapped.
 * UpdateMatchCountAndRequiredFieldsAssociated refreshes those last two values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Interfaces {
	public interface IDataTransferWizardFieldmappingDialog: IDisposable {
		DialogResult ShowDialog(IWin32Window parent);

		IDictionary<string, string> AssociatedFields { get; set; }

		IDictionary<string, object> DefaultValues { get; }

		int MatchCount { get; }

		bool AreRequiredFieldsAssociated { get; }

		void UpdateMatchCountAndRequiredFieldsAssociated();
	}
}
