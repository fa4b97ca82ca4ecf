using System;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    /// <summary>
    /// Finds the layer of a feature class within a group layer, at any depth; a layer shows the
    /// feature class when both are the same dataset of the same workspace.
    /// </summary>
    internal static class FeatureLayerFinder
    {
        /// <summary>
        /// The first feature layer of the group that shows the feature class; null when there is
        /// none or no feature class is given.
        /// </summary>
        public static IFeatureLayer FindLayerForFeatureClass(ICompositeLayer groupLayer, IFeatureClass featureClass)
        {
            if (groupLayer == null || featureClass == null)
            {
                return null;
            }
            for (int i = 0; i < groupLayer.Count; i++)
            {
                ILayer layer = groupLayer.Layer[i];
                if (layer is IFeatureLayer featureLayer && IsSameFeatureClass(featureLayer.FeatureClass, featureClass))
                {
                    return featureLayer;
                }
                if (layer is ICompositeLayer innerGroup)
                {
                    IFeatureLayer found = FindLayerForFeatureClass(innerGroup, featureClass);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True when the workspace of the feature class lies at the path.
        /// </summary>
        public static bool IsInWorkspace(IFeatureClass featureClass, string workspacePath)
        {
            var dataset = featureClass as IDataset;
            return dataset?.Workspace != null && !string.IsNullOrEmpty(workspacePath)
                   && IsSamePath(dataset.Workspace.PathName, workspacePath);
        }

        private static bool IsSameFeatureClass(IFeatureClass first, IFeatureClass second)
        {
            if (first == null)
            {
                return false;
            }
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            var firstDataset = (IDataset)first;
            var secondDataset = (IDataset)second;
            return string.Equals(firstDataset.Name, secondDataset.Name, StringComparison.OrdinalIgnoreCase)
                   && IsSamePath(firstDataset.Workspace.PathName, secondDataset.Workspace.PathName);
        }

        private static bool IsSamePath(string first, string second)
        {
            return string.Equals(Path.GetFullPath(first).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                Path.GetFullPath(second).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                StringComparison.OrdinalIgnoreCase);
        }
    }
}
