/*
 * Holds the XML-serializable definition of one structure field (names, domain reference, alias
 * tag, default value, size, type and flags) and exposes it through
 * IDatabaseStructureFieldDefinition. Origin and DestinationRelationships are excluded from XML, so
 * they live only in memory and are attached after loading through AddDestinationRelationship or
 * the setters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
	[Serializable]
	public class FieldDescription : IDatabaseStructureFieldDefinition
	{
		#region Constructors

		public FieldDescription()
		{
			// Matches the DefaultValue(-1) attribute below. The XML serializer omits the attribute
			// when the value equals -1, and a file without the attribute reads back as -1 because
			// the constructor set it.
			DecimalPlaces = -1;
			
			InitializeRelationshipsList();
		}

		private void InitializeRelationshipsList()
		{
			DestinationRelationships = new List<RelationshipDescription>();
		}

		#endregion

		#region Properties
		
		[XmlAttribute( AttributeName = "InternalName" )]
		public string InternalName { get; set; }
		
		[XmlAttribute( AttributeName = "DatabaseName" )]
		public string DatabaseName { get; set; }
		
		[XmlAttribute( AttributeName = "Domain" )]
		public string Domain { get; set; }

		/// <summary>
		/// The interface alias is the raw AliasTag, with no lookup done here.
		/// </summary>
		string IDatabaseStructureFieldDefinition.Alias => AliasTag;

		[XmlAttribute( AttributeName = "AliasTag" )]
		public string AliasTag { get; set; }

		[XmlAttribute(AttributeName = "DefaultValue")]
		public string DefaultValue { get; set; }
		
		[XmlAttribute( AttributeName = "Length" )]
		[DefaultValue(0)]
		public short Length { get; set; }
		
		[XmlAttribute( AttributeName = "DecimalPlaces" )]
		[DefaultValue( -1 )]
		public short DecimalPlaces { get; set; }
		
		[XmlAttribute( AttributeName = "StructureFieldType" )]
		public StructureFieldType StructureFieldType { get; set; }
		
		[XmlAttribute( AttributeName = "IsRequired" )]
		[DefaultValue( false )]
		public bool IsRequired { get; set; }
			
		[XmlAttribute( AttributeName = "IsInvisible" )]
		[DefaultValue( false )]
		public bool IsInvisible { get; set; }
		
		/// <summary>
		/// Not serialized, so after XML loading Origin stays null until some code assigns it.
		/// </summary>
		[XmlIgnore]
		public RelationshipDescription Origin { get; set; }

		[XmlIgnore]
		public List<RelationshipDescription> DestinationRelationships { get; set; }
		#endregion

		#region Public methods

		/// <summary>
		/// Recreates the list if it was set to null, so adding does not fail on a missing list. The
		/// same relationship is appended again if added twice.
		/// </summary>
		public void AddDestinationRelationship( RelationshipDescription relationship )
		{
			if ( DestinationRelationships == null )
				DestinationRelationships = new List<RelationshipDescription>();

			DestinationRelationships.Add( relationship );
		}

		#endregion


		/// <summary>
		/// Leaves the field unchanged; a field has nothing to set up after loading.
		/// </summary>
		public void Initialize()
		{}


	    public FieldDescription Clone()
	    {
	        // Copies only the serialized properties. The clone gets a fresh empty
	        // DestinationRelationships list from its constructor and a null Origin.
	        return new FieldDescription
	                   {
                           DatabaseName = DatabaseName,
                           InternalName = InternalName,
                           DecimalPlaces = DecimalPlaces,
                           Length = Length,
                           Domain = Domain,
                           IsInvisible = IsInvisible,
                           DefaultValue = DefaultValue,
                           AliasTag = AliasTag,
                           IsRequired = IsRequired,
                           StructureFieldType = StructureFieldType
	                   };
	    }
	}
}
