using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
	/// <summary>
	/// Reads one ALLAZO MapInfo table (the .DAT file read as dBASE, its columns described by the
	/// .TAB file) row by row into the model, and keeps one metadata line per row, which is later
	/// written into a feature class of the metadata geodatabase.
	/// </summary>
	internal abstract class MapInfoAllazoImporter
	{
		/// <summary>
		/// Column names every ALLAZO table has. They are also the keys of the metadata lines and the
		/// field names of the metadata feature classes.
		/// </summary>
		protected class BaseConstants
		{
			public const string GisId = "GIS_ID";
			public const string Strasse = "Straße";
			public const string Strassenschluessel = "Straßenschlüssel";
			public const string Status = "Status";
			public const string Entwaesserungssystem = "Entwässerungssystem";
			public const string Eigentuemer = "Eigentümer";
			public const string Aenderungsdatum = "Änderungsdatum";
			public const string Baujahr = "Baujahr";
		}

		/// <summary>
		/// Type numbers of special structures that are imported as outlets; every other special
		/// structure becomes a manhole.
		/// </summary>
		protected static readonly HashSet<string> OutletTypeNumbers = new HashSet<string>();

		/// <summary>
		/// Type numbers of special structures whose manhole gets a pressure-tight cover.
		/// </summary>
		protected static readonly HashSet<string> PressureTightNumbers = new HashSet<string>();

		private const string UnknownValue = "unbekannt";

		private readonly string m_tabFilePath;
		private readonly List<MetaDataLine> m_metaDataLines = new List<MetaDataLine>();

		// Names already in the model, so each row needs no search through the whole model.
		private HashSet<string> m_streetNames;
		private HashSet<string> m_metaGroupNames;
		private HashSet<string> m_groupNames;
		private HashSet<Tuple<string, string>> m_metaGroupAssignments;

		// ReSharper disable InconsistentNaming
		protected int m_iGisId;
		protected int m_iStrasse;
		protected int m_iStrassenschluessel;
		protected int m_iStatus;
		protected int m_iEntwaesserungssystem;
		protected int m_iEigentuemer;
		protected int m_iAenderungsdatum;
		protected int m_iBaujahr;
		// ReSharper restore InconsistentNaming

		protected EvdaniaSystem m_system;
		protected UniqueNameLogger m_uniqueNameLogger;
		protected readonly string m_tabFileName;

		protected MapInfoAllazoImporter(string filename, string tabFile)
		{
			Filename = filename;
			m_tabFilePath = tabFile;
			m_tabFileName = Path.GetFileName(tabFile);
			ColumnNames = new HashSet<string>
			{
				BaseConstants.GisId, BaseConstants.Strasse, BaseConstants.Strassenschluessel, BaseConstants.Status,
				BaseConstants.Entwaesserungssystem, BaseConstants.Eigentuemer, BaseConstants.Aenderungsdatum, BaseConstants.Baujahr
			};
		}

		/// <summary>
		/// The dBASE file that is read (the copy of the .DAT file).
		/// </summary>
		public string Filename { get; private set; }

		/// <summary>
		/// Number of rows of the table, known after Initialize.
		/// </summary>
		public int RowCount { get; private set; }

		/// <summary>
		/// Stepped once per imported row.
		/// </summary>
		public IFogProgressBar ProgressBar { get; set; }

		/// <summary>
		/// The columns the table must have; derived importers add their own.
		/// </summary>
		protected HashSet<string> ColumnNames { get; private set; }

		/// <summary>
		/// Messages of the import of this table.
		/// </summary>
		protected IFogSimpleMessages Logger { get; private set; }

		protected virtual esriGeometryType EsriGeometryType => esriGeometryType.esriGeometryPoint;

		protected abstract string MetaDataFeatureClassName { get; }

		/// <summary>
		/// Reads the column layout from the .TAB file, looks up the index of every column and the
		/// number of rows. A column of ColumnNames the table lacks stops the import.
		/// </summary>
		public void Initialize()
		{
			var tableStructure = new DBaseTableStructure(m_tabFilePath);
			var indices = new Dictionary<string, int>();
			for (int i = 0; i < tableStructure.Length; i++)
			{
				string name = tableStructure[i].Name;
				if (!indices.ContainsKey(name))
				{
					indices.Add(name, i);
				}
			}

			string[] missingColumns = ColumnNames.Where(columnName => !indices.ContainsKey(columnName)).ToArray();
			if (missingColumns.Length > 0)
			{
				throw new InvalidDataException("Tabelle " + m_tabFileName + " enthält die Spalten " + string.Join(", ", missingColumns) + " nicht.");
			}
			InitializeIndices(indices);

			using (var dataReader = new MapInfoDBaseIVReader(Filename, m_tabFilePath))
			{
				RowCount = dataReader.RowCount;
			}
		}

		protected virtual void InitializeIndices(IDictionary<string, int> indices)
		{
			m_iGisId = indices[BaseConstants.GisId];
			m_iStrasse = indices[BaseConstants.Strasse];
			m_iStrassenschluessel = indices[BaseConstants.Strassenschluessel];
			m_iStatus = indices[BaseConstants.Status];
			m_iEntwaesserungssystem = indices[BaseConstants.Entwaesserungssystem];
			m_iEigentuemer = indices[BaseConstants.Eigentuemer];
			m_iAenderungsdatum = indices[BaseConstants.Aenderungsdatum];
			m_iBaujahr = indices[BaseConstants.Baujahr];
		}

		/// <summary>
		/// Reads every row of the table into the model. The name logger is shared by all tables of
		/// one import, so names are checked across all of them.
		/// </summary>
		public IFogSimpleMessages AddDataToEvdaniaSystem(EvdaniaSystem evdaniaSystem, UniqueNameLogger uniqueNameLogger)
		{
			m_system = evdaniaSystem;
			m_uniqueNameLogger = uniqueNameLogger;
			Logger = new FogSimpleMessages();
			m_streetNames = new HashSet<string>(evdaniaSystem.GetList<StrasseDO>().Select(street => street.Name));
			m_metaGroupNames = new HashSet<string>(evdaniaSystem.GetList<MetagruppeDO>().Select(metaGroup => metaGroup.Name));
			m_groupNames = new HashSet<string>(evdaniaSystem.GetList<GruppeDO>().Select(group => group.Name));
			m_metaGroupAssignments = new HashSet<Tuple<string, string>>(evdaniaSystem.GetList<MetagruppenzuordnungDO>().Select(assignment => Tuple.Create(assignment.Metagruppe, assignment.Gruppe)));
			InitializeFromEvdaniaSystem(evdaniaSystem);

			using (var dataReader = new MapInfoDBaseIVReader(Filename, m_tabFilePath))
			{
				while (dataReader.Read())
				{
					ReadRow(dataReader);
					ProgressBar?.Step();
				}
			}
			return Logger;
		}

		protected virtual void InitializeFromEvdaniaSystem(EvdaniaSystem evdaniaSystem)
		{
		}

		protected abstract void ReadRow(MapInfoDBaseIVReader dataReader);

		/// <summary>
		/// Fills the columns every table has into the metadata line and keeps the line for the
		/// metadata feature class.
		/// </summary>
		protected virtual void CompleteMetadata(MapInfoDBaseIVReader dataReader, MetaDataLine metaData, string identifierForErrorMessage)
		{
			metaData[BaseConstants.GisId] = (int)dataReader[m_iGisId];
			metaData[BaseConstants.Eigentuemer] = (string)dataReader[m_iEigentuemer];
			metaData[BaseConstants.Aenderungsdatum] = (DateTime?)dataReader[m_iAenderungsdatum];
			metaData[BaseConstants.Baujahr] = Convert.ToString(dataReader[m_iBaujahr]);
			m_metaDataLines.Add(metaData);
		}

		protected virtual HashSet<IField> CreateMetaDataFields()
		{
			return new HashSet<IField>
			{
				GdbUtils.CreateField(BaseConstants.GisId, BaseConstants.GisId, esriFieldType.esriFieldTypeInteger, 8, null, true),
				GdbUtils.CreateField(BaseConstants.Strasse, BaseConstants.Strasse, esriFieldType.esriFieldTypeString, 60, null, true),
				GdbUtils.CreateField(BaseConstants.Strassenschluessel, BaseConstants.Strassenschluessel, esriFieldType.esriFieldTypeString, 20, null, true),
				GdbUtils.CreateField(BaseConstants.Status, BaseConstants.Status, esriFieldType.esriFieldTypeString, 30, null, true),
				GdbUtils.CreateField(BaseConstants.Entwaesserungssystem, BaseConstants.Entwaesserungssystem, esriFieldType.esriFieldTypeString, 30, null, true),
				GdbUtils.CreateField(BaseConstants.Eigentuemer, BaseConstants.Eigentuemer, esriFieldType.esriFieldTypeString, 40, null, true),
				GdbUtils.CreateField(BaseConstants.Aenderungsdatum, BaseConstants.Aenderungsdatum, esriFieldType.esriFieldTypeDate, 8, null, true),
				GdbUtils.CreateField(BaseConstants.Baujahr, BaseConstants.Baujahr, esriFieldType.esriFieldTypeString, 4, null, true)
			};
		}

		/// <summary>
		/// Creates the feature class MetaDataFeatureClassName in the workspace and writes one
		/// feature per metadata line; a line without geometry gives a feature without shape.
		/// </summary>
		public IFeatureClass CreateMetaDataFeatureClass(IWorkspace workspace, ISpatialReference spatialReference)
		{
			IFeatureClass featureClass = GdbUtils.CreateFeatureClass(workspace, MetaDataFeatureClassName, EsriGeometryType, spatialReference, CreateMetaDataFields());

			IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(featureClass);
			using (FOGCursor cursor = FOGCursor.MakeInsertCursor(featureClass, true))
			{
				foreach (MetaDataLine metaData in m_metaDataLines)
				{
					buffer.Shape = metaData.Geometry;
					for (int i = 0; i < featureClass.Fields.FieldCount; i++)
					{
						IField field = featureClass.Fields.get_Field(i);
						if (field.Editable && field.Type != esriFieldType.esriFieldTypeOID && field.Type != esriFieldType.esriFieldTypeGeometry)
						{
							buffer.SetRowValue(i, metaData[field.Name]);
						}
					}
					cursor.InsertFeature(buffer);
				}
			}
			return featureClass;
		}

		#region Model

		/// <summary>
		/// Adds a street of that name unless the model has one already; the street key becomes its
		/// abbreviation.
		/// </summary>
		protected void AddStreetIfNotExists(string street, string streetKey)
		{
			if (!m_streetNames.Add(street))
			{
				return;
			}
			StrasseDO newStreet = m_system.CreateEntity<StrasseDO>();
			newStreet.Name = street;
			newStreet.Kuerzel = streetKey;
		}

		protected void AddEntityToStatusGroup(ElementDO entity, string status)
		{
			AddEntityToGroupStructure(entity, BaseConstants.Status, GroupNameOrUnknown(BaseConstants.Status, status), null);
		}

		protected void AddEntiyToSystemGroup(ElementDO entity, string system)
		{
			AddEntityToGroupStructure(entity, BaseConstants.Entwaesserungssystem, GroupNameOrUnknown(BaseConstants.Entwaesserungssystem, system), null);
		}

		protected void AddEntiyToOwnerGroup(ElementDO entity, string owner)
		{
			AddEntityToGroupStructure(entity, BaseConstants.Eigentuemer, GroupNameOrUnknown(BaseConstants.Eigentuemer, owner), null);
		}

		private static string GroupNameOrUnknown(string metaGroupName, string groupName)
		{
			return string.IsNullOrEmpty(groupName) ? metaGroupName + " " + UnknownValue : groupName;
		}

		/// <summary>
		/// Puts the entity into the group groupName, which belongs to the metagroup metaGroupName.
		/// Group and metagroup are created when the model has none of that name; the comment is
		/// given to a new group only.
		/// </summary>
		protected void AddEntityToGroupStructure(ElementDO entity, string metaGroupName, string groupName, string groupComment)
		{
			if (m_metaGroupNames.Add(metaGroupName))
			{
				MetagruppeDO metaGroup = m_system.CreateEntity<MetagruppeDO>();
				metaGroup.Name = metaGroupName;
			}

			if (m_groupNames.Add(groupName))
			{
				GruppeDO group = m_system.CreateEntity<GruppeDO>();
				group.Name = groupName;
				group.Kommentar = groupComment;
			}

			if (m_metaGroupAssignments.Add(Tuple.Create(metaGroupName, groupName)))
			{
				MetagruppenzuordnungDO metaGroupAssignment = m_system.CreateEntity<MetagruppenzuordnungDO>();
				metaGroupAssignment.Metagruppe = metaGroupName;
				metaGroupAssignment.Gruppe = groupName;
				metaGroupAssignment.Name = metaGroupName + "_" + groupName;
			}

			GruppenzuordnungDO groupAssignment = m_system.CreateEntity<GruppenzuordnungDO>();
			groupAssignment.Elementtyp = entity.GetClassName();
			groupAssignment.ElementtypDisplay = entity.GetDisplayName();
			groupAssignment.Element = entity.Name;
			groupAssignment.Gruppe = groupName;
			groupAssignment.Name = groupName + "_" + entity.GetClassName() + "_" + entity.Name;
		}

		#endregion

		#region Comment

		protected static string StringForComment(string value)
		{
			return string.IsNullOrEmpty(value) ? UnknownValue : value;
		}

		protected static string DateForComment(DateTime? value)
		{
			return value.HasValue ? value.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) : UnknownValue;
		}

		protected static string NullableIntForComment(int? value)
		{
			return value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : UnknownValue;
		}

		#endregion
	}
}
