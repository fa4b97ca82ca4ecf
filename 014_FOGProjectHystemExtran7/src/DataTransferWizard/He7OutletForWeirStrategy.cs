
/*
 * Names the outlet created for a weir by prefixing the weir id with a fixed letter.
 */
namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    class He7OutletForWeirStrategy : HeOutletForWeirStrategy
    {
        private const string WEIR_OUTLET_PREFIX_HE7 = "f";

        protected override string GenerateNewWeirOutletName(string weirId)
        {
            return WEIR_OUTLET_PREFIX_HE7 + weirId;
        }
    }
}
