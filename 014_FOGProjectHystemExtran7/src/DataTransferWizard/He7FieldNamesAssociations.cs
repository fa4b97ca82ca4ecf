using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.PrefixManagement;
using FOG.Project.HystemExtran7.DataTransferWizard.AssociationsFactories;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Plain geodatabase transfers use the geodatabase associations by default. CAD workspaces use
    /// the CAD associations instead.
    /// </summary>
    internal sealed class He7FieldNamesAssociations : FieldNamesAssociations
    {
        public He7FieldNamesAssociations(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void InitializeAssociationFactories()
        {
            m_associationsFactories.DefaultAssotiations = new He7GdbAssociationsFactory(Structure);
            m_associationsFactories.Add((int)ImportWorkspaceType.CAD, new He7CadAssociationsFactory(Structure));
        }
    }
}
