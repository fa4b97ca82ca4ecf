/*
 * Association factory for the HystemExtran7 data transfer wizard; it adds only the choice of
 * importer to the base factory.
 */
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal sealed class He7DefaultAssociationFactory : HeAssociationsFactory
    {
        public He7DefaultAssociationFactory(IFogStructure structure)
            : base(structure)
        {
        }

        /// <summary>
        /// The importer receives both the structure and this factory.
        /// </summary>
        protected override SmartImporter InstantiateImporter()
        {
            return new He7DefaultImporter(Structure, this);
        }
    }
}
