namespace FOG.Interfaces
{
    /// <summary>
    /// The group editing of all elements that allow it: one group per element name, saved together.
    /// </summary>
    public interface IFogGroupEditingContent : System.Collections.Generic.IEnumerable<IFogElementGroupEditing>
    {
        event GroupEditingGroupSaved GroupSaved;

        event GroupEditingGroupSaving GroupSaving;

        IFogGroupEditedObjectFactory EditedObjectFactory { get; set; }

        /// <summary>
        /// Creates a group for each element that allows group editing.
        /// </summary>
        void Initialize();

        /// <summary>
        /// The group of the given element name, or null.
        /// </summary>
        IFogElementGroupEditing GetObjectGroup(string groupName);

        /// <summary>
        /// Saves all groups in one edit operation.
        /// </summary>
        void Save();
    }
}
