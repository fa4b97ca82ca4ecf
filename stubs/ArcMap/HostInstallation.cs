// Stands in for the installer's part of the host's machine: the program data the parts ship in a
// CommonApplicationData folder beside the host (their templates) is put under the machine's common
// application data folder, as installing the program does: a shipped file that is missing there or
// differs from the one shipped is copied; the files the program writes there itself stay. The outside
// programs the parts start are installed as their installers do: recorded in the machine's registry, and
// the distribution's video encoder linked where the movie export looks for it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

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

        /// <summary>
        /// Records the outside programs built beside the host where the parts look for them: the simulation
        /// engine (HystemExtran.exe, with the 2D simulation beside it) and the 2D model
        /// generator (ModGen2D.exe, with the laser scan clipper) each under HKLM Software\Evdania Gmbh\
        /// &lt;program&gt;\&lt;major.minor of its file version&gt;, value Directory; and links the distribution's
        /// ffmpeg beside the parts as ffmpeg.exe, where the movie export starts it.
        /// </summary>
        public static void InstallPrograms(string folder)
        {
            lock (Installing)
            {
                foreach (var (program, file) in new[] { ("HystemExtran", "HystemExtran.exe"), ("ModellGenerator", "ModGen2D.exe") })
                {
                    string path = Path.Combine(folder, file);
                    if (!File.Exists(path)) continue;
                    FileVersionInfo version = FileVersionInfo.GetVersionInfo(path);
                    try
                    {
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Evdania Gmbh\\" + program + "\\" + version.FileMajorPart + "." + version.FileMinorPart))
                            key.SetValue("Directory", folder);
                    }
                    catch (Exception e) when (e is UnauthorizedAccessException || e is System.Security.SecurityException)
                    {
                        // Only an administrator installs (Mono refuses others the machine's keys): the parts then find none.
                    }
                }
                string link = Path.Combine(folder, "ffmpeg.exe");
                string ffmpeg = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
                    .Select(directory => Path.Combine(directory, "ffmpeg")).FirstOrDefault(File.Exists);
                if (ffmpeg != null && !File.Exists(link)) symlink(ffmpeg, link);
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkPath);

        private static bool SameContent(string first, string second)
        {
            if (new FileInfo(first).Length != new FileInfo(second).Length) return false;
            return File.ReadAllBytes(first).SequenceEqual(File.ReadAllBytes(second));
        }
    }
}
