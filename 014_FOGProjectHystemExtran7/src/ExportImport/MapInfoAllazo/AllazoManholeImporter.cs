/*
 * Turns each row of an ALLAZO manhole table into a manhole of the model, together with its street,
 * its group memberships and a metadata line. The constructor adds four manhole columns, which
 * Initialize of the base class checks before it fills their indices through InitializeIndices.
 * m_iDeckelUndGelaendehoehe is not set here and is left to the derived importer. ReadRow then runs
 * once per row and relies on those indices, the shared name logger and the name sets prepared
 * before reading. CreateMetaDataFields adds the manhole columns to the fields of the metadata
 * feature class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
	/// <summary>
	/// Imports the manholes of one ALLAZO manhole table (real or fictitious manholes). The derived
	/// importer names the column that holds the cover or ground level.
	/// </summary>
	internal abstract class AllazoManholeImporter : MapInfoAllazoImporter
	{
		/// <summary>
		/// Column names both manhole tables have.
		/// </summary>
		protected class ManholeConstants : BaseConstants
		{
			/// <summary>
			/// These names are also the metadata keys and the names of the metadata fields, so
			/// changing one here changes all three.
			/// </summary>
			public const string Schachtnummer = "Schacht_Nr";
			public const string Sohlhoehe = "Sohlhöhe";
			public const string Rechtswert = "R_Wert";
			public const string Hochwert = "H_Wert";
		}

		private const string ManholeTypeGroupName = "Schachttyp";

		// ReSharper disable InconsistentNaming
		private int m_iSchachtnummer;
		private int m_iSohlhoehe;
		private int m_iRechtswert;
		private int m_iHochwert;
		protected int m_iDeckelUndGelaendehoehe;
		// ReSharper restore InconsistentNaming

		private readonly string[] m_bezeichnungenSchaechte =
		{
			ManholeConstants.Schachtnummer, ManholeConstants.Sohlhoehe, ManholeConstants.Rechtswert, ManholeConstants.Hochwert
		};

		protected AllazoManholeImporter(string filename, string tabFile) : base(filename, tabFile)
		{
			ColumnNames.UnionWith(m_bezeichnungenSchaechte);
		}

		/// <summary>
		/// True for the table of fictitious manholes.
		/// </summary>
		protected abstract bool IsFiktiv { get; }

		/// <summary>
		/// This value becomes the group inside the Schachttyp metagroup and a line of the manhole
		/// comment.
		/// </summary>
		private string ManholeType => IsFiktiv ? "Fiktiver Schacht" : "Realer Schacht";

		protected override void InitializeIndices(IDictionary<string, int> indices)
		{
			base.InitializeIndices(indices);
			// Initialize has already thrown for any column of ColumnNames the table lacks, so
			// these lookups find their keys.
			m_iSchachtnummer = indices[ManholeConstants.Schachtnummer];
			m_iSohlhoehe = indices[ManholeConstants.Sohlhoehe];
			m_iRechtswert = indices[ManholeConstants.Rechtswert];
			m_iHochwert = indices[ManholeConstants.Hochwert];
		}

		/// <summary>
		/// Builds one manhole from the current row. A coordinate of 0 counts as missing; such
		/// manholes are placed once all tables are read.
		/// </summary>
		protected override void ReadRow(MapInfoDBaseIVReader dataReader)
		{
			// These casts unbox directly, so a value of another type, or a null read as int or
			// double, throws.
			var gisId = (int)dataReader[m_iGisId];
			var manhole = m_system.CreateEntity<SchachtDO>();
			manhole.Name = (string)dataReader[m_iSchachtnummer];

			if (string.IsNullOrEmpty(manhole.Name))
			{
				Logger.Add($@"Schacht mit GIS_ID ""{gisId}"" in Tabelle {m_tabFileName} hat keinen Namen.");
			}
			else if (!m_uniqueNameLogger.AddManhole(manhole.Name))
			{
				Logger.Add($@"Schacht mit GIS_ID ""{gisId}"" in Tabelle {m_tabFileName} hat keinen eindeutigen Namen. Name {manhole.Name} ist bereits in Verwendung.");
			}

			var streetKey = Convert.ToString(dataReader[m_iStrassenschluessel]);
			var street = (string)dataReader[m_iStrasse];
			if (!string.IsNullOrEmpty(street))
			{
				AddStreetIfNotExists(street, streetKey);
			}
			manhole.Strasse = street;

			var rechtswert = (double)dataReader[m_iRechtswert];
			var hochwert = (double)dataReader[m_iHochwert];
			// Example: R_Wert 0 and H_Wert 5600000 give no X but a Y. Since a point needs both,
			// the metadata line then gets no geometry.
			manhole.XKoordinate = rechtswert != 0 ? rechtswert : (double?)null;
			manhole.YKoordinate = hochwert != 0 ? hochwert : (double?)null;

			manhole.Sohlhoehe = (double)dataReader[m_iSohlhoehe];
			// One column fills both the cover level and the ground level.
			double deckelUndGelaendehoehe = (double)dataReader[m_iDeckelUndGelaendehoehe];
			manhole.Deckelhoehe = deckelUndGelaendehoehe;
			manhole.Gelaendehoehe = deckelUndGelaendehoehe;

			var status = (string)dataReader[m_iStatus];
			manhole.Planungsstatus = AllazoEnumerationConverter.GetPlanungsstatusFromMapInfoString(status);
			var entwaesserungssystem = (string)dataReader[m_iEntwaesserungssystem];
			manhole.Kanalart = AllazoEnumerationConverter.GetEntwaesserungssystemFromMapInfoString(entwaesserungssystem);

			var metaData = new MetaDataLine(manhole.Name);
			// CompleteMetadata must run before the comment and the owner group, because they read
			// Baujahr, Änderungsdatum and Eigentümer back from the line it fills.
			CompleteMetadata(dataReader, metaData, "Schacht " + manhole.Name);

			var comment = new StringBuilder();
			comment.AppendLine("Baujahr " + StringForComment((string)metaData[BaseConstants.Baujahr]));
			// A date such as 7 March 2015 is written as 07.03.2015; a missing one is written as
			// unbekannt.
			comment.AppendLine("Änderungsdatum " + DateForComment((DateTime?)metaData[BaseConstants.Aenderungsdatum]));
			comment.AppendLine("GIS_ID " + NullableIntForComment(gisId));
			comment.AppendLine(ManholeTypeGroupName + " " + ManholeType);
			manhole.Kommentar = comment.ToString();

			if (manhole.XKoordinate.HasValue && manhole.YKoordinate.HasValue)
			{
				metaData.Geometry = GeometryUtils.CreatePoint(manhole.XKoordinate.Value, manhole.YKoordinate.Value);
			}
			metaData[BaseConstants.Strasse] = street;
			metaData[BaseConstants.Strassenschluessel] = streetKey;
			metaData[BaseConstants.Status] = status;
			metaData[BaseConstants.Entwaesserungssystem] = entwaesserungssystem;
			metaData[ManholeConstants.Schachtnummer] = manhole.Name;
			metaData[ManholeConstants.Sohlhoehe] = manhole.Sohlhoehe;
			metaData[ManholeConstants.Rechtswert] = rechtswert;
			metaData[ManholeConstants.Hochwert] = hochwert;

			// An empty status, system or owner puts the manhole into a group named after the
			// metagroup plus unbekannt, for example Status unbekannt.
			AddEntityToStatusGroup(manhole, status);
			AddEntiyToSystemGroup(manhole, entwaesserungssystem);
			AddEntiyToOwnerGroup(manhole, (string)metaData[BaseConstants.Eigentuemer]);
			AddEntityToGroupStructure(manhole, ManholeTypeGroupName, ManholeType, null);
		}

		protected override HashSet<IField> CreateMetaDataFields()
		{
			var metaDataFields = base.CreateMetaDataFields();
			metaDataFields.UnionWith(new HashSet<IField>
			{
				GdbUtils.CreateField(ManholeConstants.Schachtnummer, ManholeConstants.Schachtnummer, esriFieldType.esriFieldTypeString, 8, null, true),
				GdbUtils.CreateField(ManholeConstants.Sohlhoehe, ManholeConstants.Sohlhoehe, esriFieldType.esriFieldTypeDouble, 8, null, true),
				GdbUtils.CreateField(ManholeConstants.Rechtswert, ManholeConstants.Rechtswert, esriFieldType.esriFieldTypeDouble, 8, null, true),
				GdbUtils.CreateField(ManholeConstants.Hochwert, ManholeConstants.Hochwert, esriFieldType.esriFieldTypeDouble, 8, null, true)
			});
			return metaDataFields;
		}
	}
}
