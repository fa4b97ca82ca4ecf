using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Interface class represents collection of thematic objects
	/// </summary>
public interface IFOGObjectNameSelection
{
	/// <summary>
	/// Gets the total number ob objects in the collection
	/// </summary>
	int Count
	{
		get;
	}

	/// <summary>
	/// Adds new element to the existing set.
	/// No any action if OID &lt; 0 or ID is empty or already exist
	/// </summary>
	/// <param name="name">An object to add</param>
	void Add(IFOGObjectName name);

    /// <summary>
	/// Adds new element to the existing set, without check
	/// for its existence in parents manholes.
	/// No any action if OID &lt; 0 or ID is empty or already exist
	/// </summary>
	/// <param name="name">An object to add</param>
    void Add(IFOGObjectName name, bool ignoreParentManholes);

	/// <summary>
	/// Adds new field to the existing set.
	/// No any action if OID &lt; 0 or ID is empty or already exist
	/// </summary>
	/// <param name="names">A collection of objects to add</param>
	void Add( ICollection<IFOGObjectName> names );

	/// <summary>
	/// Adds new element to the existing set.
	/// No any action if OID &lt; 0 or ID is empty or already exist
	/// </summary>
	/// <param name="names">A list of objects to add</param>
	void Add( IFogGroupObjectNamesList names );

	/// <summary>
	/// Includes new set of names to the existing (additional merging).
	/// </summary>
	/// <param name="otherSelection">FOGObjectNameSelection Class object</param>
	void Include(IFOGObjectNameSelection otherSelection);
    
	/// <summary>
	/// Checks whether the collection contains specified object
	/// </summary>
	/// <param name="name">Object name to check</param>
	/// <returns>True if the object is registered in the collection, false otherwise</returns>
	bool Contains(IFOGObjectName name);
    
	/// <summary>
	/// Gets a collection of all object names registered in given group
	/// </summary>
	/// <param name="groupName">Thematic layer name</param>
	/// <returns>Group object name collection</returns>
	IFogGroupObjectNamesList GetAllFromGroup(string groupName);

	/// <summary>
	/// Find object name in all groups by specified OID and group name
	/// </summary>
	/// <param name="oid">Object oid to find</param>
	/// <param name="groupName">Group that contains the object</param>
	/// <returns>finded name or null elsewhere</returns>
	IFOGObjectName Get(int oid, string groupName);

	/// <summary>
	/// Find object name in all groups by specified OID and group name
	/// </summary>
	/// <param name="id">Object id to find</param>
	/// <param name="groupName">Group that contains the object</param>
	/// <returns>finded name or null elsewhere</returns>
	IFOGObjectName Get(string id, string groupName);

	/// <summary>
	/// Gets list of all group names registered in collection
	/// </summary>
	IList<string> GroupNames
	{
		// One entry for each group that holds names.
		get;
	}

	void Clear();
}
}
