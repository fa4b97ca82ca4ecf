namespace FOG.Interfaces
{
    /// <summary>
    /// Notifies FOG when objects are created or deleted in the structure.
    /// </summary>
    public interface IFogStructureEvents
    {
        /// <summary>
        /// Runs all logics defined internally in FOG for creating the object in FOG structure.
        /// </summary>
        /// <param name="structureObject">The object to be created.</param>
        /// <remarks>
        /// This method provides to FOG internals the object that was created or assigned to the FOG structure.
        /// </remarks>
        void OnStructureObjectCreate(IFogObject structureObject);

        /// <summary>
        /// Runs all logics defined internally in FOG for deleting the object in FOG structure.
        /// </summary>
        /// <param name="structureObject">The object to be deleted.</param>
        /// <remarks>
        /// This method provides to FOG internals the object that was deleted or unassigned from the FOG structure.
        /// It prepares FOG for later creation of a new object in the runtime memory.
        /// </remarks>
        void OnStructureObjectDelete(IFogObject structureObject);
    }
}
