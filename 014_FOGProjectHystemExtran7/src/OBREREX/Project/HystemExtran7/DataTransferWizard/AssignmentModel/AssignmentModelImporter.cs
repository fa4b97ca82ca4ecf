/*
 * Prepares the model for an import that replaces data, and leaves it untouched in any other mode.
 * In Replace mode it first empties the whole ConnectionPoint feature class if a Pipe table is
 * among the sources. Then, for each source table, it deletes every connection line that has that
 * table's element as source or as target.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	internal abstract class AssignmentModelImporter
	{
		public IFogStructure Structure { get; private set; }

		protected AssignmentModelImporter( IFogStructure structure )
		{
			Structure = structure;
		}

		public void PrepareModelForImport( ImportDataTransferMode transferMode, IDictionary<string, IFogProjectTableImportInfo> sourceTables )
		{
			if ( transferMode != ImportDataTransferMode.Replace )
			{
				return;
			}

			// Keys are table names, so a source set without "Pipe" keeps the existing connection
			// points.
			if ( sourceTables.ContainsKey( "Pipe" ) )
			{
				ClearPreviousInlets();
			}

			ClearAssignmentVisualizations( sourceTables );
		}

		private void ClearPreviousInlets()
		{
			GdbUtils.ClearFeatureClass(
				Structure["ConnectionPoint"].ESRIFeatureClass );
		}

		private void ClearAssignmentVisualizations( IDictionary<string, IFogProjectTableImportInfo> sourceTables )
		{
			var connectionLineBuilder = new He7ConnectionLineBuilder( Structure );
			foreach ( var tableName in sourceTables.Keys )
			{
				var element = Structure[tableName];
				connectionLineBuilder.DeleteAllConnectionLinesForSourceElement( element );
				connectionLineBuilder.DeleteAllConnectionLinesForTargetElement( element );
			}
		}
	}
}
