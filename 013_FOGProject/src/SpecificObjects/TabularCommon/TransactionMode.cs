/*
 * The ways a transaction can end: commit, commit with undo, commit with redo, or rollback.
 */
namespace FOG.Project.SpecificObjects.TabularCommon
{
    public enum TransactionMode
    {
        Commit = 0,
        CommitUndo = 1,
        CommitRedo = 2,
        Rollback = 3
    }
}
