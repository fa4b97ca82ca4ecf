// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterBase).
using System;
using System.IO;
using System.Linq;

namespace ESRI.ArcGIS.Catalog
{
    /// <summary>A catalog filter showing the items whose path ends with one of its extensions.</summary>
    public abstract class GxFilterBase : IGxObjectFilter
    {
        public abstract string Description { get; }
        public virtual string Name => Description;
        protected abstract string[] Extensions { get; }

        public bool CanChooseObject(IGxObject @object, ref esriDoubleClickResult result)
        {
            return Accepts(@object.FullName);
        }

        public bool CanDisplayObject(IGxObject @object)
        {
            return Accepts(@object.FullName) || Directory.Exists(@object.FullName.Replace('\\', Path.DirectorySeparatorChar));
        }

        public bool CanSaveObject(IGxObject Location, string newObjectName, ref bool objectAlreadyExists)
        {
            objectAlreadyExists = File.Exists(Path.Combine(Location.FullName, newObjectName));
            return true;
        }

        /// <summary>Whether an item at the path passes the filter.</summary>
        public virtual bool Accepts(string fullName)
        {
            return Extensions.Length == 0 || Extensions.Any(e => fullName.EndsWith(e, StringComparison.OrdinalIgnoreCase));
        }
    }
}
