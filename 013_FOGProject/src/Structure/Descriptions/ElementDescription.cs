/*
 * Holds the XML-serializable definition of one structure element: names, class and geometry type,
 * UI and layer naming, group-editing flag, prefix, a field collection and an optional custom
 * spatial reference. It is exposed through IDatabaseStructureElementDefinition. Both the
 * constructor and Initialize make sure Fields exists and is initialized, and Initialize also gives
 * the layer name tag a fallback. Clone copies the nested field collection and spatial reference
 * through their own Clone methods.
 */
using System;
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
	[Serializable]
	public class ElementDescription : IDatabaseStructureElementDefinition
	{
		#region Class constructors

		public ElementDescription()
		{
			InitializeFields();
		}
		#endregion

		#region Properties

		[XmlAttribute( "InternalName" )]
		public string InternalName { get; set; }
		
		[XmlAttribute( "DatabaseName" )]
		public string DatabaseName { get; set; }

		[XmlAttribute( AttributeName = "ClassType" )]
		public ObjectClassType ClassType { get; set; }

		/// <summary>
		/// Serialized under the attribute name ShapeType, not GeometryType, so XML files must use
		/// ShapeType.
		/// </summary>
		[XmlAttribute(AttributeName = "ShapeType")]
		public GeometryType GeometryType { get; set; }

		[XmlAttribute( "UiName" )]
		public string UiName { get; set; }

		[XmlAttribute( "DefaultLayerNameTag" )]
		public string DefaultLayerNameTag { get; set; }

		[XmlAttribute( "IsAllowGroupEditing" )]
		public bool IsAllowGroupEditing { get; set; }
	
		[XmlAttribute( "Prefix" )]
		public string Prefix { get; set; }
		
		[XmlElement("FieldCollection", typeof(FieldsDescription))]
		public FieldsDescription Fields { get; set; }
		
		[XmlElement( "CustomSpatialReference", typeof( SpatialReferenceDescription ) )]
		public SpatialReferenceDescription CustomSpatialReference { get; set; }

	    ISpatialReferenceDescription IDatabaseStructureElementDefinition.CustomSpatialReference
	        => CustomSpatialReference;

	    IDatabaseStructureFieldSetDefinition IDatabaseStructureElementDefinition.Fields => Fields;

	    #endregion

	    /// <summary>
		/// Called after deserialization of xml.
		/// </summary>
		public void Initialize()
		{
			InitializeFields();

			// Falls back to UiName, so a loaded element without its own layer name tag still gets
			// one; when UiName is empty too, the tag stays empty or null.
			if ( string.IsNullOrEmpty( DefaultLayerNameTag ) )
				DefaultLayerNameTag = UiName;
		}

		private void InitializeFields()
		{
			// Covers a Fields value set to null after construction, so Fields is non-null before
			// Fields.Initialize runs.
			if ( Fields == null )
				Fields = new FieldsDescription();

			Fields.Initialize();
		}


	    public ElementDescription Clone()
	    {
	        // CustomSpatialReference is optional and is cloned only when present. Fields is cloned
	        // unconditionally and relies on the constructor or Initialize having created it.
	        return new ElementDescription
	                   {
	                       InternalName = InternalName,
	                       Fields = Fields.Clone(),
	                       DatabaseName = DatabaseName,
	                       ClassType = ClassType,
	                       CustomSpatialReference = CustomSpatialReference?.Clone(),
	                       DefaultLayerNameTag = DefaultLayerNameTag,
	                       GeometryType = GeometryType,
	                       IsAllowGroupEditing = IsAllowGroupEditing,
	                       Prefix = Prefix,
	                       UiName = UiName
	                   };
	    }
	}
}
