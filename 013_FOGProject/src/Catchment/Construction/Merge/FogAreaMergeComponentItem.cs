/*
 * Pairs one area, given by its type and object name, with its own construction parameters for a
 * merge. The parameters start as a fresh default set.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction.Merge
{
    public class FogAreaMergeComponentItem
    {
        public FogAreaMergeComponentItem(IFogRunoffSourceAreaType areaType, IFOGObjectName name)
        {
            Name = name;
            AreaType = areaType;
            Parameters = new FogAreaConstructionParameters();
        }

        public IFogRunoffSourceAreaType AreaType
        {
            get;
            private set;
        }

        public IFOGObjectName Name
        {
            get;
            private set;
        }

        public IFogAreaConstructionParameters Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// A null Name gives an empty string, so callers always receive a non-null ID.
        /// </summary>
        public string ID
        {
            get
            {
                if (Name == null)
                {
                    return string.Empty;
                }
                return Name.ID;
            }
        }
    }
}
