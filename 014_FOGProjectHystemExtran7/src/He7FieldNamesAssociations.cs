/*
 * Sets up He7 field-name associations: a GDB factory becomes the default, and the CAD factory is
 * registered under the CAD import file type.
 */
using FOG.Project.HystemExtran7.DataTransferWizard;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7FieldNamesAssociations : DataTransfer.FieldNamesAssociations
    {
        public He7FieldNamesAssociations(
            Interfaces.IFogStructure structure
            ) : base(structure) { }

        protected override void InitializeAssociationFactories()
        {
            m_associationsFactories.DefaultAssotiations = new He7GdbAssociationsFactory(Structure);
            // The key is the integer value of ePredefinedDataImportFileTypes.CAD, while the GDB
            // factory is set separately as DefaultAssotiations.
            m_associationsFactories.Add((int)DataTransfer.ePredefinedDataImportFileTypes.CAD, new FOG.Project.HystemExtran7.DataTransferWizard.Cad.He7CadAssociationsFactory(Structure));
        }
    }
}
