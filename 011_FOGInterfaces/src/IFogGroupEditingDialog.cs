/*
 * Exposes the group-editing context behind a dialog.
 */
namespace FOG.Interfaces
{
    public interface IFogGroupEditingDialog
    {
        IFogGroupEditingContext GroupEditingSession { get; }
    }
}
