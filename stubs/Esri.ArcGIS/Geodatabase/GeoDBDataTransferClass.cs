// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (GeoDBDataTransferClass).
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Copies tables and feature classes into another workspace under the mapped names.</summary>
    public class GeoDBDataTransferClass : IGeoDBDataTransfer
    {
        public bool GenerateNameMapping(IEnumName fromName, IName toName, out IEnumNameMapping fromNameMapping)
        {
            // The target must open as a MemoryWorkspace, or this cast throws InvalidCastException;
            // ArcObjects instead accepts the name of any geodatabase workspace.
            var target = (MemoryWorkspace)toName.Open();
            var items = new List<INameMapping>();
            bool conflicts = false;
            fromName.Reset();
            for (IName name = fromName.Next(); name != null; name = fromName.Next())
            {
                string targetName = ((IDatasetName)name).Name;
                bool conflict = target.FindTable(targetName) != null;
                conflicts |= conflict;
                items.Add(new NameMappingClass(name, targetName, conflict));
            }
            fromNameMapping = new NameMappingClass(items);
            return conflicts;
        }

        public void Transfer(IEnumNameMapping fromNameMapping, IName toName)
        {
            var target = (IWorkspace)toName.Open();
            fromNameMapping.Reset();
            for (INameMapping mapping = fromNameMapping.Next(); mapping != null; mapping = fromNameMapping.Next())
            {
                var source = (IDataset)mapping.SourceName.Open();
                source.Copy(mapping.TargetName, target);
            }
        }
    }
}
