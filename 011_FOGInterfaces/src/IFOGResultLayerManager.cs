namespace FOG.Interfaces
{
	#region "Using"
	#endregion

/// <summary>
/// Result layers and their group in the table of contents.
/// </summary>
public interface IFOGResultLayerManager
{
	/// <summary>
	/// Adds a description only; CreateLayers builds the actual layers.
	/// </summary>
	void Add(IFogResultLayerInfo layerDescription);

	/// <summary>
	/// Defines name of Result Layers group
	/// </summary>
	string ResultGroupLayerName{get;set;}

	/// <summary>
	/// Layers managed here.
	/// </summary>
	IFogResultLayerCollection ResultLayers{get;}

	/// <summary>
	/// Deletes deprecated layers from ActiveView
	/// </summary>
	void SynchronizeWithTOC();

	/// <summary>
	/// Creates layers
	/// </summary>
	void CreateLayers();

	/// <summary>
	/// Refreshes the active map of active project
	/// </summary>
	void RefreshMap();

	/// <summary>
	/// Removes result layer group from the ActiveView
	/// </summary>
	void RemoveResultGroupLayer();

	/// <summary>
	/// Adds time-step data to a result layer.
	/// </summary>
	void AddDynamicDataToResultLayer(IDynamicResultLayer dynamicResultLayer);
}
}
