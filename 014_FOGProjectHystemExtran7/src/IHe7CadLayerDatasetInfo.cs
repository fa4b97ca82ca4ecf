/*
 * Three read-only names that tie a layer and a layer field to a table.
 */
namespace FOG.Project.HystemExtran7
{
    internal interface IHe7CadLayerDatasetInfo
    {
        string LayerName { get; }

        string LayerFieldName { get; }

        string TableName { get; }
    }
}
