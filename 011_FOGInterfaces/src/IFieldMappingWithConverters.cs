/*
 * Field mapping contract that can bind a value converter to a named target field.
 */
namespace FOG.Interfaces
{
	public interface IFieldMappingWithConverters : IFogFieldMapping,
		IFogFieldMappingProvider, IFogConvertableFieldMappingProvider
	{
		void MapConverterToTarget(string targetFieldName, IFogValueConverter converter);
	}
}
