// Stands in for the ArcObjects library ESRI.ArcGIS (RuntimeManager).
namespace ESRI.ArcGIS
{
    /// <summary>
    /// Binds the program to the host's runtime. The stand-in's runtime is the one present, for every
    /// product; it holds no licence, so binding a licence does not succeed.
    /// </summary>
    public static class RuntimeManager
    {
        public static RuntimeInfo ActiveRuntime { get; private set; }

        public static bool Bind(ProductCode code)
        {
            ActiveRuntime = new RuntimeInfo(code);
            return true;
        }

        public static bool BindLicense(ProductCode code)
        {
            Bind(code);
            return false;
        }
    }
}
