/*
 * Adds a settable CAD layer info to a data transfer dataset association.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DataTransferDatasetAssociation : IDataTransferDatasetAssociation
    {
        IHe7CadLayerDatasetInfo LayerInfo { get; set; }
    }
}
