/*
 * Builds the metadata for one field of an element from its FieldDescription, then binds it to the
 * element's ESRI table. The constructor first copies the declared names and flags. It then builds
 * an Origin relationship when the description has one, and sets the role flags by comparing the
 * internal name with the names the owning collection reports. Last, it looks the database name up
 * in the table. When the table is missing or the name is not found, ESRIIndex stays -1 and the
 * type keeps its declared value. Destinations starts empty and is filled by the owning collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Structure;
using FOG.Common;

namespace FOG.Project
{
	[DebuggerDisplay("FOG = {FOGName} ESRI = {ESRIName} Index = {ESRIIndex}")]
	internal sealed class FOGField : IFogField
	{
		/// <summary>
		/// Relationships in which other fields take their values from this one, keyed by the
		/// element name of the referring side. One element can contribute several entries.
		/// </summary>
		private readonly Dictionary<string, IList<IFogRelationship>> m_destinations;
		private readonly FieldDescription m_fieldDescription;

		public FOGField(FieldDescription fieldDescription, IFogFields fields)
		{
			m_destinations = new Dictionary<string, IList<IFogRelationship>>();

			m_fieldDescription = fieldDescription;
			// The declared type is the fallback. SetFieldStructureType overwrites it only when the
			// ESRI field is found and its type is one of the mapped ones.
			StructureFieldType = m_fieldDescription.StructureFieldType;

			ESRIIndex = -1;

			FOGName = m_fieldDescription.InternalName;
			ESRIName = m_fieldDescription.DatabaseName;
			// Fields must be set before SetupRelationshipBasedField runs, because that method
			// reads Fields.Element and looks up sibling fields through it.
			Fields = fields;
			IsRequired = m_fieldDescription.IsRequired;
			IsInvisible = m_fieldDescription.IsInvisible;

			if (fieldDescription.Origin != null)
				SetupRelationshipBasedField(fieldDescription.Origin, fields);

			// These use plain string equality, so the match is case-sensitive. An internal name
			// "objectid" against a table OID field "OBJECTID" leaves IsOIDField false. The
			// collection reads the OID, shape, length and area names from the ESRI table on each
			// access.
			IsIDField = FOGName == fields.IDFieldName;
			IsFaceIDField = FOGName == fields.FaceIDFieldName;
			IsOIDField = FOGName == fields.OIDFieldName;
			IsShapeField = FOGName == fields.ShapeFieldName;
			IsLengthField = FOGName == fields.LengthFieldName;
			IsAreaField = FOGName == fields.AreaFieldName;

			ITable esriTable = Fields.Element.ESRITable;

			if (esriTable == null) return;

			// A name not present in the table gives a negative index, which ends setup here.
			ESRIIndex = esriTable.Fields.FindField(ESRIName);

			if (ESRIIndex < 0) return;

			IField esriField = esriTable.Fields.get_Field(ESRIIndex);

			if (esriField != null)
				SetupEsriFieldBasedParameters(esriField);
		}

		private void SetupEsriFieldBasedParameters(IField esriField)
		{
			ESRIFieldType = esriField.Type;
			SetFieldStructureType(ESRIFieldType, m_fieldDescription.StructureFieldType);

			IsDomain = esriField.Domain != null;
			// A database null default is exposed as null rather than as DBNull.
			DefaultValue = Convert.IsDBNull(esriField.DefaultValue) ? null : esriField.DefaultValue;
		}

		/// <summary>
		/// OID columns map to Integer. ESRI types not listed below, such as geometry or GUID, leave
		/// StructureFieldType at the declared value set in the constructor.
		/// </summary>
		private void SetFieldStructureType(esriFieldType esriFieldType, StructureFieldType declaredInternalType)
		{
			switch (esriFieldType)
			{
				case esriFieldType.esriFieldTypeBlob:
					StructureFieldType = StructureFieldType.Blob;
					break;
				case esriFieldType.esriFieldTypeDate:
					StructureFieldType = StructureFieldType.Date;
					break;
				case esriFieldType.esriFieldTypeDouble:
					StructureFieldType = StructureFieldType.Double;
					break;
				case esriFieldType.esriFieldTypeInteger:
					StructureFieldType = StructureFieldType.Integer;
					break;
				case esriFieldType.esriFieldTypeOID:
					StructureFieldType = StructureFieldType.Integer;
					break;
				// Only here does the declared type affect the result: a declared Boolean stays
				// Boolean, anything else becomes Short.
				case esriFieldType.esriFieldTypeSmallInteger:
					StructureFieldType = (StructureFieldType.Boolean == declaredInternalType)
											 ? StructureFieldType.Boolean
											 : StructureFieldType.Short;
					break;
				case esriFieldType.esriFieldTypeString:
					StructureFieldType = StructureFieldType.String;
					break;
			}
		}

		/// <summary>
		/// Completes the shared RelationshipDescription in place before building the relationship,
		/// so later readers of the same description see the filled-in names. With no destination
		/// information, this field becomes the destination, and the origin field doubles as the
		/// origin search field. With only a destination search field, the origin is taken from that
		/// sibling field's own Origin, provided the sibling is registered in the collection and has
		/// one.
		/// </summary>
		private void SetupRelationshipBasedField(RelationshipDescription relationshipDescription, IFogFields fields)
		{
			if (relationshipDescription.IsMissingDestinationInformation())
			{
				relationshipDescription.DestinationElement = Fields.Element.FOGName;
				relationshipDescription.DestinationSearchField = relationshipDescription.DestinationField = FOGName;
				relationshipDescription.OriginSearchField = relationshipDescription.OriginField;
			}
			else if (relationshipDescription.HasDestinationSearchFieldOnly())
			{
				string searchFieldName = relationshipDescription.DestinationSearchField;

				if (Fields.IsExist(searchFieldName))
				{
					IFogField searchField = Fields[searchFieldName];

					if (searchField.Origin != null)
					{
						relationshipDescription.OriginSearchField = relationshipDescription.OriginField = searchField.Origin.OriginElementName;
						relationshipDescription.DestinationElement = Fields.Element.FOGName;
						relationshipDescription.DestinationField = FOGName;
					}
				}
			}

			// A relationship is created only if the completed description passes this check;
			// otherwise Origin stays null.
			if (relationshipDescription.CanBeUsedForRelationshipCreation())
				Origin = new FOGRelationship(fields.Element.Structure, relationshipDescription);
		}

		public IFogFields Fields { get; private set; }
		public string ESRIName { get; private set; }

		/// <summary>
		/// Null when there is no element or its workspace does not support SQL syntax. Otherwise it
		/// is the name qualified with the element's DBName.
		/// </summary>
		public string QualifiedESRIName
		{
			get
			{
				if (Fields != null && Fields.Element != null)
				{
					IFogElement element = Fields.Element;
					var syntax = element.Workspace as ISQLSyntax;

					if (syntax != null)
						return syntax.QualifyColumnName(element.DBName, ESRIName);

				}

				return null;
			}
		}

		public string ESRILayerFieldName
		{
			get
			{
				if (Fields == null)
					return null;

				return FOGFields.GetLayerFieldName(Fields.Element, ESRIName);
			}
		}

		public int ESRIIndex { get; private set; }

		/// <summary>
		/// Read from the table again on every access rather than cached. Null when the table is
		/// missing or the field was not found.
		/// </summary>
		public IField ESRIField
		{
			get
			{
				ITable esriTable = Fields.Element.ESRITable;

				if ((esriTable == null) || (ESRIIndex < 0))
					return null;

				return esriTable.Fields.get_Field(ESRIIndex);
			}
		}

		public IDomain ESRIDomain
		{
			get
			{
				// Each ESRIField access here repeats the table lookup.
				if (ESRIField == null)
					return null;

				return ESRIField.Domain;
			}
		}

		public object DefaultValue { get; private set; }
		public esriFieldType ESRIFieldType { get; private set; }
		public string FOGName { get; private set; }
		public StructureFieldType StructureFieldType { get; private set; }
		public bool IsDomain { get; private set; }
		public bool IsIDField { get; private set; }
		public bool IsFaceIDField { get; private set; }
		public bool IsOIDField { get; private set; }
		public bool IsShapeField { get; private set; }
		public bool IsLengthField { get; private set; }
		public bool IsAreaField { get; private set; }
		public IFogRelationship Origin { get; private set; }
		public IDictionary<string, IList<IFogRelationship>> Destinations { get { return m_destinations; } }
		public bool IsRequired { get; private set; }
		public bool IsInvisible { get; private set; }
	}
}
