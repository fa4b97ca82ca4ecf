/*
 * Imports the fictitious-manhole table by reusing the manhole importer and adding one column,
 * ground level. The column is registered in the constructor, its index is resolved in
 * InitializeIndices, and its value is copied into each metadata line. A matching double field is
 * added to the "f_schacht" metadata feature class.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
	internal class AllazoFicticiousManholeImporter : AllazoManholeImporter
	{
		public AllazoFicticiousManholeImporter(string filename, string tabFile) : base(filename, tabFile)
		{
			// This registration pairs with the indices[...] lookup in InitializeIndices, which
			// throws KeyNotFoundException when the dictionary has no entry for the column.
			ColumnNames.Add(FManholeConstants.Gelaendehoehe);
		}

		protected override bool IsFiktiv => true;

		protected override void InitializeIndices(IDictionary<string, int> indices)
		{
			// The base indices are resolved first, and this override then adds the ground-level
			// index.
			base.InitializeIndices(indices);

			m_iDeckelUndGelaendehoehe = indices[FManholeConstants.Gelaendehoehe];
		}

		protected override void CompleteMetadata(MapInfoDBaseIVReader dataReader, MetaDataLine metaData, string identifierForErrorMessage)
		{
			base.CompleteMetadata(dataReader, metaData, identifierForErrorMessage);

			metaData[FManholeConstants.Gelaendehoehe] = (double)dataReader[m_iDeckelUndGelaendehoehe];
		}

		protected override string MetaDataFeatureClassName => "f_schacht";

		protected override HashSet<IField> CreateMetaDataFields()
		{
			HashSet<IField> result = base.CreateMetaDataFields();
			
			IField field = GdbUtils.CreateField(FManholeConstants.Gelaendehoehe, FManholeConstants.Gelaendehoehe, esriFieldType.esriFieldTypeDouble, 8);
			result.Add(field);

			return result;
		}

		private class FManholeConstants : ManholeConstants
		{
			/// <summary>
			/// The new modifier hides the inherited constant, so FManholeConstants.Gelaendehoehe in
			/// this class resolves to this value.
			/// </summary>
			public new const string Gelaendehoehe = "Geländehöhe";
		}
	}
}
