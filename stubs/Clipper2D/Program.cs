// Stands in for the maker's laser scan clipper Clipper2D.exe (in the model generator's installation
// folder). It takes the arguments the program starts it with, "<elevation data folder>" "<output folder
// name>" "<boundary file>" -pipe [-lang=en], checks that the folder and the boundary file exist, reports
// its end and ends. It computes nothing and writes no clipped data.
using System.IO;
using ModGen2D;

namespace Clipper2D
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3 || !Directory.Exists(args[0]))
            {
                return ProcessReport.End(args, null, "Elevation data folder not found: " + (args.Length == 0 ? "" : args[0]));
            }
            if (!File.Exists(args[2]))
            {
                return ProcessReport.End(args, null, "Boundary file not found: " + args[2]);
            }
            return ProcessReport.End(args, "Clipping of " + args[0] + " into " + args[1] + " ended.", null);
        }
    }
}
