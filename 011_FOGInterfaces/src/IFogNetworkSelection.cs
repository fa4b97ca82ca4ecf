/*
 * Declares network selection commands, including above and below a pipe by its OID, plus dialogs.
 */
namespace FOG.Interfaces
{
    public interface IFogNetworkSelection
    {
        void CompleteSelection();

        void SelectAboveBelow(int pipeOID);

        void ShowSelectionManager();

        void SelectEndPipesAndManholes();

        void ShowFindDialog();
    }
}
