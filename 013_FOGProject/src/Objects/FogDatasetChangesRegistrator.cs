using FOG.Project.Objects.Row;
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    /// <summary>
    /// Keeps deleted, changed and created row names in three separate collections that Reset
    /// empties together.
    /// </summary>
    public class FogDatasetChangesRegistrator
    {
        public FogDatasetChangesRegistrator()
        {
            this.DeletedNames = new FogRowNameCollection();
            this.ChangedNames = new FogRowNameCollection();
            this.CreatedNames = new FogRowNameCollection();
        }

        /// <summary>
        /// Names of rows marked as deleted.
        /// </summary>
        public IFogRowNameCollection DeletedNames { get; private set; }

        /// <summary>
        /// Names of rows marked as changed.
        /// </summary>
        public IFogRowNameCollection ChangedNames { get; private set; }

        /// <summary>
        /// Names of rows marked as created and not deleted.
        /// </summary>
        public IFogRowNameCollection CreatedNames { get; private set; }

        public void Reset()
        {
            this.DeletedNames.Clear();
            this.ChangedNames.Clear();
            this.CreatedNames.Clear();
        }

        /// <summary>
        /// Only the deleted set is touched, so a row also listed as created or changed stays there.
        /// </summary>
        public void RegisterDeleted(IFogRowName rowName)
        {
            this.DeletedNames.Add(rowName);
        }
    }
}
