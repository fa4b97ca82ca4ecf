using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    /// <summary>
    /// Lets a mapping provider that finds source fields by target index alone serve where the
    /// source row is passed as well; the row is not needed to find the field.
    /// </summary>
    internal sealed class FogConvertableFieldMappingProviderAdapter2 : IFogConvertableFieldMappingProvider2
    {
        private readonly IFogConvertableFieldMappingProvider m_provider;

        public FogConvertableFieldMappingProviderAdapter2(IFogConvertableFieldMappingProvider provider)
        {
            m_provider = provider;
        }

        public ITable Source
        {
            get { return m_provider.Source; }
        }

        public ITable Target
        {
            get { return m_provider.Target; }
        }

        public int GetSourceIndex(int targetIndex)
        {
            return m_provider.GetSourceIndex(targetIndex);
        }

        public int GetSourceIndex(int targetIndex, IRowBuffer sourceRow)
        {
            return m_provider.GetSourceIndex(targetIndex);
        }

        public IFogValueConverter GetTargetConverter(int targetIndex)
        {
            return m_provider.GetTargetConverter(targetIndex);
        }
    }
}
