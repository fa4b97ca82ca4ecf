// Stands in for the ArcObjects library ESRI.ArcGIS (RuntimeInfo).
namespace ESRI.ArcGIS
{
    /// <summary>The runtime the program is bound to.</summary>
    public sealed class RuntimeInfo
    {
        internal RuntimeInfo(ProductCode product)
        {
            Product = product;
        }

        public ProductCode Product { get; }
        public string Version => "10.8";
        public string Path => System.AppDomain.CurrentDomain.BaseDirectory;
    }
}
