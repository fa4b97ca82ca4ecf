/*
 * One line of a data transfer mapping: a program element paired with an external feature class,
 * with field mappings and default values keyed by field name. IsFeatureClassMapped and
 * HasActiveAssociation have no setters; the implementation supplies them.
 */
using System.Collections.Generic;

namespace FOG.Interfaces {
	public interface IDataTransferDatasetAssociation {
		bool Checked { get; set; }

		bool ButtonEnabled { get; set; }

		string FogElementName { get; set; }

		string ExternalFeatureClassName { get; set; }

		IDictionary<string, object> DefaultValues { get; set; }

		IDictionary<string, string> MappedFields { get; set; }



		bool IsFeatureClassMapped { get; }

		bool HasActiveAssociation { get; }
	}
}
