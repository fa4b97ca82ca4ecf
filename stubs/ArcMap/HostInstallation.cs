// Stands in for the installer's part of the host's machine: the program data the parts ship in a
// CommonApplicationData folder beside the host (their templates) is put under the machine's common
// application data folder, as installing the program does: a shipped file that is missing there or
// differs from the one shipped is copied; the files the program writes there itself stay.
using System;
using System.IO;
using System.Linq;

namespace ArcMap
{
    public static class HostInstallation
    {
        /// <summary>The folder beside the host's assemblies that holds the shipped program data.</summary>
        public const string DataFolderName = "CommonApplicationData";

        // Hosts started at once (tests) install one after the other.
        private static readonly object Installing = new object();

        /// <summary>Copies every shipped file that the machine's common application data folder lacks or holds in another version.</summary>
        public static void InstallApplicationData(string folder)
        {
            string source = Path.Combine(folder, DataFolderName);
            if (!Directory.Exists(source)) return;
            string target = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.Create);
            lock (Installing)
            {
                foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(target, file.Substring(source.Length + 1));
                    if (File.Exists(copy) && SameContent(file, copy)) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy, true);
                }
            }
        }

        private static bool SameContent(string first, string second)
        {
            if (new FileInfo(first).Length != new FileInfo(second).Length) return false;
            return File.ReadAllBytes(first).SequenceEqual(File.ReadAllBytes(second));
        }
    }
}
