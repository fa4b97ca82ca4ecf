/*
 * Holds the static direct 2D runoff and inflow values for one inlet under its ID. Both values are
 * nullable, so either can stay unset.
 */
using FOG.Interfaces;


namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    internal sealed class He7NativeInletStaticResults : IHe7NativeInletStaticResults, IDistinguishable
    {
        public string ID { get; set; }

        public double? Runoff2DDirect { get; set; }

        public double? Inflow2DDirect { get; set; }
    }
}
