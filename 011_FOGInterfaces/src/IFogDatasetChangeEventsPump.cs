/*
 * Raises DatasetModified events, and OnDatasetModified reports a change to the named element.
 */
using System;

namespace FOG.Interfaces
{
	public interface IFogDatasetChangeEventsPump
	{
		event EventHandler<FogDatasetChangeEventArgs> DatasetModified;
		void OnDatasetModified(string elementName);
	}
}
