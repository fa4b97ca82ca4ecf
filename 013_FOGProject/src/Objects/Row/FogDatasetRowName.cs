/*
 * Names a row by a pair of dataset name and ID string, with value equality over both parts.
 * Neither part may be null.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.Objects.Row
{
    public class FogDatasetRowName : IFogDatasetRowName
    {
        internal FogDatasetRowName(string datasetName, string id)
        {
            if (datasetName == null)
                throw new ArgumentNullException("datasetName");
            if (id == null)
                throw new ArgumentNullException("id");

            DatasetName = datasetName;
            ID = id;
        }

        public FogDatasetRowName(IFogElement element, string id)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            if (id == null)
                throw new ArgumentNullException("id");

            DatasetName = element.DBName;
            ID = id;
        }

        public FogDatasetRowName(IFogDatasetRowName prototype, string newId)
        {
            if (prototype == null)
                throw new ArgumentNullException("prototype");
            if (newId == null)
                throw new ArgumentNullException("newId");

            DatasetName = prototype.DatasetName;
            ID = newId;
        }

        public string DatasetName { get; private set; }

        public string ID { get; private set; }

        public override int GetHashCode()
        {
            // XOR of the two hashes matches Equals, which compares both parts.
            return DatasetName.GetHashCode() ^ ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality holds for any IFogDatasetRowName with the same ordinal strings, not only
            // for this class.
            IFogDatasetRowName objName = obj as IFogDatasetRowName;
            if (objName == null)
                return false;
            return objName.DatasetName == DatasetName && objName.ID == ID;
        }

        public override string ToString()
        {
            // For example, ID "7" in dataset "Roads" gives "7@Roads".
            return ID + "@" + DatasetName;
        }
    }
}
