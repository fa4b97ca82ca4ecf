// Stands in for the maker's model editor HE-Editor.exe, installed beside the simulation engine. It takes
// the model database the program starts it with, checks that it exists and ends; it opens no window.
using System;
using System.IO;

namespace HeEditor
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("Model database not found: " + (args.Length == 0 ? "" : args[0]));
                return 1;
            }
            return 0;
        }
    }
}
