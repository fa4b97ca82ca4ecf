using System.Collections.Generic;

namespace FOG.Interfaces
{
/// <summary>
/// Type of a specific object: its series names, units and read-only flags.
/// </summary>
public interface IFOGSpecificObjectType
{
	/// <summary>
	/// Default type for GetNewID user interface method
	/// </summary>
	short Default
	{
		// Type that GetNewID uses by default.
		get;
	}

	/// <summary>
	/// Gets or sets object type ID 
	/// </summary>
	short ID
	{
		get;set;
	}

	/// <summary>
	/// Gets or sets object type name
	/// </summary>
	string Name
	{
		get;set;
	}

	/// <summary>
	/// Gets type of SpecificObject editing
	/// </summary>
	tsEditingType TypeOfEditing
	{
		get;
	}

	/// <summary>
	/// Gets number of names in all groups
	/// </summary>
	int Count4Type
	{
		// Count of names across all groups for this type.
		get;
	}

	/// <summary>
	/// Gets names in all group for specified type
	/// </summary>
	string[] Names4Type
	{
		get;
	}

	/// <summary>
	/// Gets units (measures) in all group for specified type
	/// </summary>
	string[] Units4Type
	{
		get;
	}

	/// <summary>
	/// Gets names in all group for specified type
	/// </summary>
	bool[] ReadOnly4Type
	{
		get;
	}

	/// <summary>
	/// Gets an array of string with names for series.
	/// </summary>
	/// <returns>An array containing names of all series.</returns>
	string[] GetNameList();

	/// <summary>
	/// Gets a collection of series type information
	/// </summary>
	/// <param name="editableOnly">
	///   When <code>true</code>, the returned collection will only contain editable series,
	///   hence not possessing the viewer only attribute.
	///   Used when creating the total list of object types for a type combo box.
	/// </param>
	IEnumerable<ISpecificObjectTypeInfo> GetTypesInfo(bool editableOnly);

	/// <summary>
	/// Viewer-only types cannot be edited. GetTypesInfo(true) leaves them out.
	/// </summary>
	bool IsViewerOnly { get; }

	/// <summary>
	/// Updates and stores the object type.
	/// </summary>
	void Update();
}
}
