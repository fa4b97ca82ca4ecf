/*
 * Identifies a geodatabase dataset by its name and by whether it is a feature class, and uses that
 * pair to check that it exists in a feature workspace and to open it there. Instances are equal
 * when both name and kind match, they hash on the same pair, and they sort by name in reverse
 * order.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update {
  public class DatasetConnection : IEquatable<DatasetConnection>, IComparable, IComparable<DatasetConnection> {
    public DatasetConnection(string datasetName) : this(datasetName, false) { }

    public DatasetConnection(IDataset dataset) {
      DatasetName = dataset.Name;
      // The kind is inferred from whether the dataset object implements IFeatureClass.
      IsFeatureClass = dataset is IFeatureClass;
    }

    public DatasetConnection(string datasetName, bool isFeatureClass) {
      DatasetName = datasetName;
      IsFeatureClass = isFeatureClass;
    }

    public string DatasetName { get; set; }
    public bool IsFeatureClass { get; set; }

    public bool ExistsInWorkspace(IFeatureWorkspace workspace) {
      // Looks the name up under the feature-class or table dataset type according to
      // IsFeatureClass; the workspace must also implement IWorkspace2 or the cast throws.
      return ((IWorkspace2)workspace).get_NameExists(IsFeatureClass ? esriDatasetType.esriDTFeatureClass : esriDatasetType.esriDTTable,
                                  DatasetName);
    }

    public ITable OpenAsTable(IFeatureWorkspace workspace) {
      if (IsFeatureClass)
        return (ITable)workspace.OpenFeatureClass(DatasetName);
      else
        return workspace.OpenTable(DatasetName);
    }

    public override bool Equals(object obj) {
      return Equals(obj as DatasetConnection);
    }

    public override int GetHashCode() {
      // Hashes the same two fields that Equals compares, so equal instances share a hash; a null
      // DatasetName throws here.
      return DatasetName.GetHashCode() ^ IsFeatureClass.GetHashCode();
    }

    public int CompareTo(object obj) {
      return CompareTo(obj as DatasetConnection);
    }

    public int CompareTo(DatasetConnection other) {
      if (other != null)
        return other.DatasetName.CompareTo(DatasetName);
      return 0;
    }

    public bool Equals(DatasetConnection other) {
      if (other == null)
        return false;

      return other.DatasetName == DatasetName
           && IsFeatureClass == other.IsFeatureClass;
    }
  }
}
