/*
 * Plugin method kinds numbered 0 to 10, with Unknown at zero; ITopologyProvider and
 * IValidationInfoProvider both extend IPluginMethodProvider.
 */
namespace FOG.Interfaces
{
    public enum PluginMethodType
    {
        Unknown = 0,
        InitDefaultData = 1,
        DeliverFogParameterSets = 2,
        ImportData = 3,
        DeliverFogObjectGroups = 4,
        DeliverIdentifiableLayerCases = 5,
        DeliverValidationInfos = 6,
        DeliverObjectControl = 7,
        DeliverTopologyInformation = 8,
        DeliverAreaTypes = 9,
        CopyProjectContent = 10
    }
}
