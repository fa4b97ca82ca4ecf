namespace FOG.Project.Services
{
    /// <summary>
    /// One undoable edit of a workspace: started, then stopped under a name or aborted.
    /// </summary>
    public interface IFogWorkspaceEditingOperation
    {
        void StartEditing();

        /// <summary>
        /// Ends the edit and keeps it under the operation's name.
        /// </summary>
        void StopEditing(string operationName);

        /// <summary>
        /// Ends the edit and discards its changes.
        /// </summary>
        void AbortEditing();
    }
}
