// Stands in for the maker's simulation engine HystemExtran.exe (the 1D simulation). It takes the arguments
// the program starts it with, -modeldb "<model database>" and -ext, -hys or -zeb with the name of a
// parameter set, checks that the model database exists and holds that parameter set, writes one line
// naming both beside the model (<model>.log) and ends. It computes nothing and writes no results.
using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;

namespace HystemExtran
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string model = null, option = null, set = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "-modeldb") model = args[i + 1];
                else if (args[i] == "-ext" || args[i] == "-hys" || args[i] == "-zeb") { option = args[i]; set = args[i + 1]; }
            }
            if (model == null || !File.Exists(model))
            {
                Console.Error.WriteLine("Model database not found: " + model);
                return 1;
            }

            var system = new ExtranSystem();
            system.LoadModelDatabase(model);
            string kind = "no preset parameter set";
            if (option != null)
            {
                bool found = option == "-ext" ? system.GetByName<ExtranParametersatzDO>(set) != null
                    : option == "-hys" ? system.GetByName<HystemParametersatzDO>(set) != null
                    : system.GetByName<ZebevParametersatzDO>(set) != null;
                kind = (option == "-ext" ? "Extran" : option == "-hys" ? "Hystem" : "Zebev") + " parameter set " + set;
                if (!found)
                {
                    Console.Error.WriteLine("The model database " + model + " holds no " + kind + ".");
                    return 1;
                }
            }
            File.WriteAllText(Path.ChangeExtension(model, ".log"), "Model " + model + ", " + kind + Environment.NewLine);
            return 0;
        }
    }
}
