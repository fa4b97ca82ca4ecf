/*
 * Identifies a runoff source by dataset name and ID, and narrows equality to objects that
 * implement IFogRunoffSourceName.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Catchment.Connection
{

    /// <summary>
    /// Runoff feature reference. This marks a feature as a runoff dump.
    /// </summary>
    public class FogRunoffSourceName: FogDatasetRowName, IFogRunoffSourceName
    {
        internal FogRunoffSourceName(string datasetName, string id) 
            : base(datasetName, id) { }
        public FogRunoffSourceName(IFogRunoffSourceName prototype, string newId) : base(prototype, newId) { }
        public FogRunoffSourceName(IFogElement element, string id) : base(element, id) { }
        #region GetHashCode() and Equals(object)
        public override int GetHashCode()
        {
            // XOR of the two string hashes, so equal names and IDs always hash alike.
            return DatasetName.GetHashCode() ^ ID.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // A non-IFogRunoffSourceName argument becomes null before the base comparison.
            return base.Equals((object)(obj as IFogRunoffSourceName));
        }
        #endregion GetHashCode() and Equals(object)
    }
}
