/*
 * Validator set holding one built-in group: network-structure checks with a unique-name validator
 * that cannot be configured and builds no error layer. The group is registered before the
 * inherited Load runs, so it is in place when loading starts.
 */
using FOG.Interfaces;
using FOG.Project.Validation.Network;
using System.Collections.Generic;

namespace FOG.Project.Validation
{
    public class FogBasicValidators : FogValidators
    {
        public FogBasicValidators(IFogProject project) : base(project)
        {
            AddNetworkGroup();
            Load();
        }

        private void AddNetworkGroup()
        {
            var defs = new List<IFogValidationDefinition>(new IFogValidationDefinition[]
            {
                new FogValidationDefinition("FogUniqueNameValidator", string.Empty, new FogUniqueNameValidator(m_project))
                {
                    IsConfigurable = false,
                    IsErrorLayerConstructionConfigurable = false,
                    IsErrorLayerConstructionOn = false
                }
            });
            m_validations.Add(Common.Properties.Resources.ERROR_CHECKING_GROUP_NETWORK_STRUCTURE, defs);
        }
    }
}
