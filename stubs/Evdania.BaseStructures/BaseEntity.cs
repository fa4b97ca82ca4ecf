// Stands in for the maker's library Evdania.BaseStructures (class Evdania.BaseStructures.Base.BaseEntity).
namespace Evdania.BaseStructures.Base
{
    /// <summary>
    /// Root of the maker's entities: an integer key that a subclass may assign late through CheckId.
    /// </summary>
    public abstract class BaseEntity
    {
        public abstract int Id { get; set; }

        /// <summary>Gives the entity a key when it has none yet.</summary>
        protected abstract void CheckId();
    }
}
