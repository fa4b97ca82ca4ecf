/*
 * Defines the handler signature, which takes a sender and RenameDatasetItemEventArgs.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    public delegate void RenameDatasetItemEventHandler(
        object sender,
        RenameDatasetItemEventArgs e
        );
}
