/*
 * A typed store of specific objects, queried by integer OID or string ID, that tracks add, update
 * and delete state and whether any changes are pending. Load and Save return a bool. The Add
 * overloads return an int, and some queries filter by a short type code. Changed notifies
 * listeners, and the editor properties expose a dockable editing window, a regular editor and a
 * modal editor.
 */
namespace FOG.Interfaces
{
	using System.Collections.Generic;
using ESRI.ArcGIS.Framework;

public interface IFOGSpecificObjectTypedCollection<T>
{
	bool IsAdd
	{
		get;
	}

	bool IsUpdate
	{
		get;
	}

	bool IsDelete
	{
		get;
	}

	bool IsExistChanges
	{
		get;
	}

	int Count
	{
		get;
	}

	IEnumerable<T> GetItems();

	IEnumerable<T> GetItems(short type);

	
	IDictionary<int,string> GetListNames();

	
	IEnumerable<string> GetExistingIds();

	IDictionary<int,string> GetNamesForType(short type);

	IFOGSpecificObjectType	TypeObject
	{
		get;
	}

	bool IsExistOID( int oid );

	bool IsExistID( string id );

	bool IsExistAnotherID( int oid, string id );

	int FindOidById(string id);

	int Add();

	int Add(T obj);

	int Add( short type );

	T Get( int oid );

	bool Delete( int oid );

	bool Load();

	bool Save();

	event SpecificObjectChanged Changed;

	IDockableWindow EditorDockableWindow
	{
		get;
	}

	/// <summary>
	/// Gets the editor
	/// </summary>
	IFogSpecificDatasetEditor Editor
	{
		get;
	}

	/// <summary>
	/// Gets modal editor
	/// </summary>
	IFogSpecificDatasetEditor ModalEditor
	{
		get;
	}
}
}
