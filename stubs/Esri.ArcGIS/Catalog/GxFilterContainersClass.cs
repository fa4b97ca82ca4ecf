// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterContainersClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterContainersClass : GxFilterBase
    {
        public override string Description => "Containers";
        protected override string[] Extensions => new string[0];

        public override bool Accepts(string fullName)
        {
            return System.IO.Directory.Exists(fullName.Replace('\\', System.IO.Path.DirectorySeparatorChar))
                || fullName.EndsWith(".mdb", System.StringComparison.OrdinalIgnoreCase) || fullName.EndsWith(".gdb", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
