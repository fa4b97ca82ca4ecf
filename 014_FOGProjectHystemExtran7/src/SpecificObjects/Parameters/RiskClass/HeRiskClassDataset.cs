/*
 * Holds the risk-class rows under the element name Risikoklasse as an independent dataset and
 * wraps each new row in a HeRiskClass; the save hooks have empty bodies, so saving runs no extra
 * steps here.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RiskClass
{
    using FOG.Interfaces;
    using FOG.Project.SpecificObjects;
    using FOG.Project.SpecificObjects.Parameters;

    internal sealed class HeRiskClassDataset : He7IndependentSpecificObjectDataset<IHeRiskClass>
    {
        public HeRiskClassDataset(IFogStructure structure) : base(structure) { }

        protected override string ElementName => "Risikoklasse";
        protected override void OnSaving() { }
        protected override void OnSaved() { }
        protected override IHeRiskClass CreateNewItem(IFogRow newItemFogRow) => new HeRiskClass(newItemFogRow);
    }
}
