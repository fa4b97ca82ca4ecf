namespace FOG.Interfaces
{
    public interface IRenamable
    {
        /// <summary>
        /// Assigns a new id to the object.
        /// </summary>
        void AssignId(string newId);
    }
}
