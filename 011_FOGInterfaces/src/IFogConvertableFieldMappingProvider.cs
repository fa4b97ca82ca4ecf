/*
 * Field mapping provider that also returns a value converter for a target field index.
 */
namespace FOG.Interfaces
{
    public interface IFogConvertableFieldMappingProvider : IFogFieldMappingProvider
    {
        IFogValueConverter GetTargetConverter(int targetIndex);
    }
}
