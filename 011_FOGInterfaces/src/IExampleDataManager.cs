/*
 * Resets the example data, or creates it through a method named for single use.
 */
namespace FOG.Interfaces
{
#region using

using ESRI.ArcGIS.Geodatabase;

#endregion

public interface IExampleDataManager
{
    void ResetExampleData();
    void CreateExampleDataOnce();
}
}
