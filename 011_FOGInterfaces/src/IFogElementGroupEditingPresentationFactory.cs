/*
 * Supplies the column presentation used by a group-editing session.
 */
namespace FOG.Interfaces
{
    public interface IFogElementGroupEditingPresentationFactory
    {
        IFogElementGroupEditingPresentation GetElementGroupEditingPresentation();
    }
}
