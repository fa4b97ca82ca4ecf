/*
 * Singleton initializer that leaves a lookup column unchanged; the private constructor means
 * Instance is its only object.
 */
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTableColumnLookupEmptyInitializer : IFogTableColumnLookupInitializer
    {
        private FogTableColumnLookupEmptyInitializer()
        {
        }
        
        public static readonly IFogTableColumnLookupInitializer Instance = new FogTableColumnLookupEmptyInitializer();
        public void Initialize(IFogSpecialObjectTableColumnWithLookup columnWithLookup)
        {
            // We simply don't care
        }
    }
}
