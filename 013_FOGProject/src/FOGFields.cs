/*
 * Holds the fields of one element and gives lookups by internal name and by ESRI column index. The
 * constructor runs in two passes. It first builds every field, then registers each one and links
 * relationships in both directions by adding cloned relationships to the Destinations of the
 * fields involved. The OID, shape, length and area names are not stored; they are read from the
 * element's ESRI table or feature class on each access. GetLayerFieldName checks whether a column
 * can be reached through a feature layer, qualifying the name when the layer shows a different
 * feature class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project
{
	[DebuggerStepThrough]
	[DebuggerDisplay("Count: {m_fields.Count}")]
	internal sealed class FOGFields : IFogFields
	{
		private readonly FieldsDescription m_fieldsDescription;
		private readonly List<IFogField> m_fields = new List<IFogField>();
		/// <summary>
		/// Case-insensitive, so "Name" and "NAME" map to the same field. The first field registered
		/// under a name wins.
		/// </summary>
		private readonly Dictionary<string, IFogField> m_fieldsByName = new Dictionary<string, IFogField>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Keyed by ESRI column index. Every field not found in the table has index -1, so only the
		/// first such field can be reached here.
		/// </summary>
		private readonly Dictionary<int, IFogField> m_fieldsByIndex = new Dictionary<int, IFogField>();

		public FOGFields(IFogElement element, FieldsDescription fieldsDescription)
		{
			// Set first, because every FOGField built below reads Element and the special field
			// names through this collection.
			Element = element;
			m_fieldsDescription = fieldsDescription;

			// These must be set before the fields are built, because each FOGField compares its
			// name with IDFieldName and FaceIDFieldName in its constructor.
			IDFieldName = m_fieldsDescription.IdFieldInternalName;
			FaceIDFieldName = m_fieldsDescription.FaceIdFieldInternalName;

			// During this first pass the name and index registries are still empty, so a field's
			// constructor cannot find its siblings through the indexers.
			foreach (FieldDescription field in m_fieldsDescription.Fields)
				m_fields.Add(new FOGField(field, this));

			// Second pass: each field is registered before its relationships are linked. The links
			// are resolved through the structure by name.
			foreach (IFogField field in m_fields)
			{
				RegisterFieldInRegistries(field);

				// Direct link: this field takes its value from another field. A clone of its
				// Origin therefore goes into that origin field's Destinations under this element's
				// name.
				if (field.Origin != null && field.Origin.OriginField != null)
					UpdateDirectRelationships(element, field);

				UpdateReverseRelationships(element, field);
			}
		}

		private void RegisterFieldInRegistries(IFogField field)
		{
			if (!m_fieldsByName.ContainsKey(field.FOGName))
				m_fieldsByName.Add(field.FOGName, field);

			if (!m_fieldsByIndex.ContainsKey(field.ESRIIndex))
				m_fieldsByIndex.Add(field.ESRIIndex, field);
		}

		private static void UpdateDirectRelationships(IFogElement element, IFogField field)
		{
			IFogField destinationField = field.Origin.OriginField;

			// The first time an element is seen, its list is created with a clone of this field's
			// origin; later calls add one unless a relationship to this field is already listed.
			if (destinationField.Destinations != null && !destinationField.Destinations.ContainsKey(element.FOGName))
			{
				destinationField.Destinations.Add(element.FOGName, new List<IFogRelationship> { field.Origin.Clone() });
				return;
			}

			// The list exists at this point. If a relationship already names this element and this
			// field as its destination, no second clone is added.
			foreach (IFogRelationship r in destinationField.Destinations[element.FOGName])
				if (r != null &&
					r.DestinationElementName == element.FOGName &&
					r.DestinationFieldName == field.FOGName)
				{
					return;
				}

			destinationField.Destinations[element.FOGName].Add(field.Origin.Clone());
		}

		/// <summary>
		/// Reverse link: scans every element of the structure, this one included, for fields whose
		/// Origin names this element and this field. A clone of each such Origin goes into this
		/// field's Destinations under the referring element's name. Unlike the direct link, this
		/// step makes no duplicate check.
		/// </summary>
		private static void UpdateReverseRelationships(IFogElement element, IFogField field)
		{
			foreach (IFogElement structureElement in element.Structure.Elements)
				foreach (IFogField structureField in structureElement.Fields)
					if (structureField != null &&
						structureField.Origin != null &&
						structureField.Origin.OriginElementName == element.FOGName &&
						structureField.Origin.OriginFieldName == field.FOGName)
					{
						IList<IFogRelationship> list;

						if (!field.Destinations.TryGetValue(structureElement.FOGName, out list))
							field.Destinations[structureElement.FOGName] = list = new List<IFogRelationship>();

						list.Add(structureField.Origin.Clone());
					}
		}

		public IFogElement Element { get; private set; }

		/// <summary>
		/// Returns null for a null or empty name or when no field has that name; matching ignores
		/// case.
		/// </summary>
		public IFogField this[string fogName]
		{
			get
			{
				IFogField element = null;

				if (!string.IsNullOrEmpty(fogName))
					m_fieldsByName.TryGetValue(fogName, out element);

				return element;
			}
		}

		/// <summary>
		/// Returns null when no field is registered under the index.
		/// </summary>
		public IFogField this[int esriIndex]
		{
			get
			{
				IFogField element;

				m_fieldsByIndex.TryGetValue(esriIndex, out element);
				return element;
			}
		}

		public bool IsExist(string fogName)
		{
			return !string.IsNullOrEmpty(fogName) && m_fieldsByName.ContainsKey(fogName);
		}

		/// <summary>
		/// Returns -1 both when the name is unknown and when the field exists but was not found in
		/// the table.
		/// </summary>
		public int FindESRIIndex(string fogName)
		{
			IFogField element = this[fogName];

			if (element == null)
				return -1;

			return element.ESRIIndex;
		}

		public string FindESRIName(string fogName)
		{
			IFogField element = this[fogName];

			if (element == null)
				return null;

			return element.ESRIName;
		}

		public string GetQualifiedESRIName(string fogName)
		{
			IFogField element = this[fogName];

			if (element == null)
				return null;

			return element.QualifiedESRIName;
		}

		public string GetQualifiedESRIName(int esriIndex)
		{
			IFogField element = this[esriIndex];

			if (element == null)
				return null;

			return element.QualifiedESRIName;
		}

		public string FindESRILayerFieldName(string fogName)
		{
			IFogField element = this[fogName];

			if (element == null)
				return null;

			return element.ESRILayerFieldName;
		}

		public string FindESRILayerFieldName(int esriIndex)
		{
			IFogField element = this[esriIndex];

			if (element == null)
				return null;

			return element.ESRILayerFieldName;
		}

		public IField FindESRIField(string fogName)
		{
			IFogField element = this[fogName];

			if (element == null)
				return null;

			return element.ESRIField;
		}

		public string IDFieldName { get; private set; }
		public string FaceIDFieldName { get; private set; }

		/// <summary>
		/// Read from the table each time; null when the element has no ESRI table.
		/// </summary>
		public string OIDFieldName
		{
			get
			{
				ITable table = Element.ESRITable;

				if (table == null)
					return null;

				return table.OIDFieldName;
			}
		}

		/// <summary>
		/// Null unless the workspace supports SQL syntax and the table reports an OID field.
		/// </summary>
		public string QualifiedOIDFieldName
		{
			get
			{
				IFogElement element = Element;

				if (element != null)
				{
					var syntax = element.Workspace as ISQLSyntax;

					if (syntax != null)
					{
						string oidField = OIDFieldName;
						if (oidField == null) return null;

						return syntax.QualifyColumnName(element.DBName, oidField);
					}
				}

				return null;
			}
		}

		public string LayerOIDFieldName
		{
			get
			{
				return GetLayerFieldName(Element, OIDFieldName);
			}
		}

		/// <summary>
		/// Null for elements that are not feature classes. The length and area names below follow
		/// the same rule and also give null when the feature class has no such field.
		/// </summary>
		public string ShapeFieldName
		{
			get
			{
				if (!Element.IsFeatureClass)
					return null;
				return Element.ESRIFeatureClass.ShapeFieldName;
			}
		}

		public string QualifiedShapeFieldName
		{
			get
			{
				IFogElement element = Element;

				if (element != null)
				{
					var syntax = element.Workspace as ISQLSyntax;

					if (syntax != null)
					{
						string shapeField = ShapeFieldName;
						if (shapeField == null) return null;

						return syntax.QualifyColumnName(element.DBName, shapeField);
					}
				}

				return null;
			}
		}

		public string LayerShapeFieldName
		{
			get
			{
				return GetLayerFieldName(Element, ShapeFieldName);
			}
		}

		public string LengthFieldName
		{
			get
			{
				if (Element.IsFeatureClass)
				{
					IField field = Element.ESRIFeatureClass.LengthField;
					if (field == null) return null;
					return field.Name;
				}
				return null;
			}
		}

		public string AreaFieldName
		{
			get
			{
				if (Element.IsFeatureClass)
				{
					IField field = Element.ESRIFeatureClass.AreaField;
					if (field == null) return null;
					return field.Name;
				}
				return null;
			}
		}

		public IFogField IDField
		{
			get { return this[IDFieldName]; }
		}

		public IFogField FaceIDField
		{
			get { return this[FaceIDFieldName]; }
		}

		public IEnumerator<IFogField> GetEnumerator()
		{
			return m_fields.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_fields.GetEnumerator();
		}

		/// <summary>
		/// Returns the column name to use through the element's feature layer, or null when it
		/// cannot be used there. When the layer displays a feature class other than its own, the
		/// name is qualified with the element's DBName and checked in the display class. Otherwise
		/// the plain name is checked in the layer's own feature class. Example: with field "AREA"
		/// on a layer whose display class differs, the qualified name is returned only if the
		/// display class contains it.
		/// </summary>
		internal static string GetLayerFieldName(IFogElement element, string fieldName)
		{
			if (element != null && fieldName != null && element.IsFeatureLayer)
			{
				IFeatureClass esriFeatureClass = null;
				string returnedFieldName = fieldName;

				IFeatureLayer flayer = element.ESRIFeatureLayer;

				if (flayer != null)
				{
					var layer = flayer as IGeoFeatureLayer;

					// Layers that do not implement IGeoFeatureLayer go to the else branch and use
					// their own feature class.
					if (layer != null && flayer.FeatureClass != layer.DisplayFeatureClass)
					{
						// An invalid layer, or a workspace without SQL syntax, leaves
						// esriFeatureClass null, so the method returns null.
						if (layer.Valid)
						{
							var syntax = element.Workspace as ISQLSyntax;

							if (syntax != null)
							{
								returnedFieldName = syntax.QualifyColumnName(element.DBName, fieldName);
								esriFeatureClass = layer.DisplayFeatureClass;
							}
						}
					}
					else if (flayer.Valid)
						esriFeatureClass = flayer.FeatureClass;

					if (esriFeatureClass != null)
					{
						int index = esriFeatureClass.Fields.FindField(returnedFieldName);

						// FindField reports a missing column with a negative index.
						if (index <= -1)
							return null;

						return returnedFieldName;
					}
				}
			}

			return null;
		}
	}
}
