using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Interface class represents object name data item
	/// <br>One data item is a quintessence of attributes
	/// of CalculationCore object with specified identifier</br>
	/// </summary>
public interface IFOGObjectName
{
	/// <summary>
	/// Object identifier (OID from CalculationCore base) of the object in object store (feature class)
	/// </summary>
	int OID
	{
		// Must be 0 or more for the object to be added to a selection.
		get;set;
	}

	/// <summary>
	/// Unique user identifier for the object (as displayed in GUI)
	/// </summary>
	string ID
	{
		// Must not be empty for the object to be added to a selection.
		get;set;
	}

	/// <summary>
	/// Group (tasks dialog) the object belongs
	/// </summary>
	IFogObjectGroup ParentGroup
	{
		// Read-only; the group is not set through this interface.
		get;
	}

	/// <summary>
	/// Gets thematic group object (for instance, pipe or manhole) by name
	/// </summary>
	/// <returns>The object found or null if nothing was found</returns>
	IFogObject GetObject();

	/// <summary>
	/// Searches associated objects
	/// </summary>
	/// <param name="groupName">Group name to search at</param>
	/// <returns>
	/// All associated ObjectNames in the corresponding group.
	/// Note, GroupName property for the group object is specified
	/// as defined at the condition for the settings representing
	/// the tasks dialog group. If no group exists in definition
	/// for this group dependency, this GroupName property is empty string. 
	/// </returns>
	IFogGroupObjectNamesList GetAssociatedNames(string groupName);

	/// <summary>
	/// Searches geometrically linked objects
	/// </summary>
	/// <param name="groupName">Group name to search at</param>
	/// <returns>
	/// All geometrically linked ObjectNames in the corresponding group.
	/// Note, GroupName property for the group object is specified
	/// as defined at the condition for the settings representing
	/// the tasks dialog group. If no group exists this GroupName
	/// property is empty string. 
	/// </returns>
	IFogGroupObjectNamesList GetGeometricallyLinkedObjects(string groupName);
}
}
