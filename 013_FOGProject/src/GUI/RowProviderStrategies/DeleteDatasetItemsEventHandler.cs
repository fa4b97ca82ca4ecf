/*
 * An event handler signature for dataset item deletion that carries DeleteDatasetItemsEventArgs.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    public delegate void DeleteDatasetItemsEventHandler(object sender, DeleteDatasetItemsEventArgs e);
}
