namespace FOG.Interfaces
{
	using System.Collections.Generic;

	#region Using
	using ESRI.ArcGIS.Geodatabase;
	#endregion

/// <summary>
/// Field map between FOG names and ESRI field indexes of one layer. Lookups go either by FOG name
/// or by ESRI index.
/// </summary>
public interface IDbSetFields : IEnumerable<IDbSetField>
{

	/// <summary>
	/// The layer set this field map belongs to.
	/// </summary>
	IFogDataLayerSet Element { get; }
	/// <summary>
	///  check if Field with specified name is registered in set
	/// </summary>
	bool IsExist( string fogName );

	/// <summary>
	/// Find IDbSetField name in FOG association list
	/// The list is used by FOG system
	/// If the name is not found -1 is returned
	/// </summary>
	int FindESRIIndex( string fogName );

	/// <summary>
	/// Find field name in layer with corresponding index
	/// </summary>
	string FindESRIName( string fogName );

	/// <summary>
	/// Find field common interface in the layer with corresponding index
	/// </summary>
	IField FindESRIField( string fogName );

	/// <summary>
	/// Find qualified name that identifies field in layer with corresponding index
	/// </summary>
	string GetQualifiedESRIName( string fogName );

	/// <summary>
	/// Find qualified name that identifies field in layer with corresponding index
	/// </summary>
	string GetQualifiedESRIName( int esriIndex );

	/// <summary>
	/// Find field name in layer with corresponding index
	/// </summary>
	string FindESRILayerFieldName( string fogName );

	/// <summary>
	/// Find field name in layer with corresponding index
	/// </summary>
	string FindESRILayerFieldName( int esriIndex );

	/// <summary>
	/// Find IDbSetField object with specified index in ESRI associations list
	/// The list is used by ESRI system
	/// If the association object is not found returns null
	/// </summary>
	IDbSetField FindFieldByEsriIndex(int esriFieldIndex);

	//properties

	#region ID field

	string IDFieldName { get; }
	/// <summary>
	/// Separate face ID field name, kept apart from IDFieldName.
	/// </summary>
	string FaceIDFieldName { get; }
	/// <summary>
	/// All ID field names of the set as one array.
	/// </summary>
	string[] IdFieldNames { get; }

	#endregion ID field
	
	#region OID field

	/// <summary>
	/// FOG Visit Oid  ( objectID type in DB, may be is field, may be is index with FOG.Tools.ConstFieldName.OIDName value )
	/// </summary>
	string OIDFieldName { get; }

	/// <summary>
	/// Qualified OID name (&lt;layer name&gt;.&lt;OID name&gt;).
	/// OID property in IDbSetFields shows this property for Oracle Spatial DB
	/// </summary>
	string QualifiedOIDFieldName { get; }

	/// <summary>
	/// OID field name as the layer itself names it, beside the FOG and qualified forms.
	/// </summary>
	string LayerOIDFieldName { get; }

	#endregion OID field

	#region Geometry field

	/// <summary>
	/// FOG Shape name
	/// ESRI name is FindESRIName( "Shape" )
	/// </summary>
	string ShapeFieldName { get; }
	/// <summary>
	/// Qualified and layer-specific shape names, matching the forms given for the OID field.
	/// </summary>
	string QualifiedShapeFieldName { get; }
	string LayerShapeFieldName { get; }

	/// <summary>
	/// Names of the derived length and area fields.
	/// </summary>
	string LengthFieldName { get; }
	string AreaFieldName { get; }

	#endregion Geometry field

	/// <summary>
	/// Adressing by FOG field name
	/// </summary>
	/// <param name="fogName">FOG name of the field</param>
	IDbSetField this[ string fogName ] { get; }

	/// <summary>
	/// Adressing by ESRI index of the field
	/// </summary>
	/// <param name="esriIndex">ESRI index of the field</param>
	IDbSetField this[int esriIndex] { get; }
}

/// <summary>
/// Generic IDbSetFields interface.
/// Used to provide compile-time type checking.
/// </summary>
public interface IDbSetFields<out T> : IDbSetFields, IEnumerable<IDbSetField> where T : IDbSetField
{
	/// <summary>
	/// Adressing by FOG field name
	/// </summary>
	/// <param name="fogName">FOG name of the field</param>
	new T this[string fogName] { get; }

	/// <summary>
	/// Adressing by ESRI index of the field
	/// </summary>
	/// <param name="esriIndex">ESRI index of the field</param>
	new T this[int esriIndex] { get; }
	
	//properties

	T IDField { get; }
	/// <summary>
	/// Typed counterpart of FaceIDFieldName.
	/// </summary>
	T FaceIDField { get; }

	/// <summary>
	/// Typed counterpart of IdFieldNames.
	/// </summary>
	T[] GetIdFields();

	/// <summary>
	/// Hides the base lookup so that typed callers get T. Calls through the non-generic interface
	/// still return IDbSetField.
	/// </summary>
	new T FindFieldByEsriIndex(int esriFieldIndex);
}
}
