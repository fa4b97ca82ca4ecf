/*
 * Runs the external ModGen2D.exe model generator as a ProcessStarter. The constructor builds the
 * command line once: the quoted control-file path, -pipe, and -lang=en whenever the UI language is
 * not German. The executable path is looked up in the registry each time ExeName is read.
 */
using System;
using System.IO;
using System.Threading;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using Fog.Project.HE7Flooding2D;

namespace FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration
{
    public class ModGenStarter : ProcessStarter
    {
        private const string m_exeName = "ModGen2D.exe";
        private readonly string m_arguments;

        public ModGenStarter(string controlFilePath, string modelOutputName)
        {
            // The quotes keep a control-file path that contains spaces as a single argument.
            var args = $"\"{controlFilePath}\" -pipe";

            //Set process language if language is not German. German is default in ModGen
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "de")
            {
                args += " -lang=en";
            }

            m_arguments = args;

            ModelDirectoryName = modelOutputName;
        }

        /// <summary>
        /// Holds the model output name passed in. It is not used when building the command line.
        /// </summary>
        public string ModelDirectoryName { get; }

        protected override string ExeName
        {
            get
            {
                var installDir = RegistryTools.GetModelGeneratorInstallationPath();
                // Gives an empty string when the registry has no installation path for the model
                // generator.
                return installDir == null ? "" : Path.Combine(installDir, m_exeName);
            }
        }

        public override EProcessType ProcessType => EProcessType.ModelGenerator;

        protected override string Arguments => m_arguments;
    }
}
