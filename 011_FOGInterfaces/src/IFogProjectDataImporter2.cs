/*
 * Data importer whose transfer dialog can also be opened for a given import type.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectDataImporter2 : IFogProjectDataImporter
    {
        void ShowDataTransferDialog(string importType);
    }
}
