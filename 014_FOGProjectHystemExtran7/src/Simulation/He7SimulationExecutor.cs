/*
 * Launches the simulator executable as a separate process for one model file. Callers set
 * SimulatorPath, ModelPath and SimulationParameters first. StartSimulation then passes the model
 * plus the main parameter set under a switch chosen by simulation type, while
 * StartSimulationWithoutPreselectedParameters passes only the model. Both paths first check that
 * both files exist and that parameters are set, and neither path waits for the process to finish.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Simulation
{
    /// <summary>
    /// Path to executor
    /// Path to model
    /// Scenario names
    /// </summary>
    internal sealed class He7SimulationExecutor
    {
        #region Required parameters

        public string SimulatorPath { get; set; }
        public string ModelPath { get; set; }
        public IHe7SimulationParameters SimulationParameters { get; set; }

        #endregion

        public void StartSimulation()
        {
            Validate();
            StartSimulationWithParameterSets();
        }

        public void StartSimulationWithoutPreselectedParameters()
        {
            // The parameter set name is not checked because none is passed, but
            // SimulationParameters must still be non-null.
            ValidateCriticalParameters();
            StartSimulationWithoutPresets();
        }

        #region Private methods

        private void Validate()
        {
            ValidateCriticalParameters();
            ValidateParameterSetNames();
        }

        private void ValidateParameterSetNames()
        {
            SimulationParameters.ValidateParameterSetNames();
        }

        private void ValidateCriticalParameters()
        {
            // File.Exists returns false for null or empty paths, so unset paths fail here as well.
            if (!File.Exists(SimulatorPath))
                throw new FileNotFoundException(string.Format(Resources.SIMULATION_FILE_IS_NOT_FOUND_TEMPLATE, SimulatorPath));

            if (!File.Exists(ModelPath))
                throw new FileNotFoundException(string.Format(Resources.MODEL_FOR_SIMULATION_IS_NOT_FOUND_TEMPLATE, ModelPath));
            if (SimulationParameters == null) throw new InvalidOperationException(Resources.NO_SIMULATION_PARAMETERS);
        }

        private void StartSimulationWithParameterSets()
        {
            var parameters = "";
            // A type outside the three cases leaves parameters empty, and the process starts with
            // no arguments at all.
            switch (SimulationParameters.SimulationType)
            {
                case He7SimulationType.Extran:
                    parameters = $"-modeldb {QuoteArgument(ModelPath)} -ext {QuoteArgument(SimulationParameters.MainParameterSetId)}";
                    break;
                case He7SimulationType.Hystem:
                    parameters = $"-modeldb {QuoteArgument(ModelPath)} -hys {QuoteArgument(SimulationParameters.MainParameterSetId)}";
                    break;
                case He7SimulationType.Zebev:
                    parameters = $"-modeldb {QuoteArgument(ModelPath)} -zeb {QuoteArgument(SimulationParameters.MainParameterSetId)}";
                    break;
            }

            // The process is started without waiting for exit or capturing output.
            var simulationProcess = new Process { StartInfo = { FileName = SimulatorPath, Arguments = parameters } };

            simulationProcess.Start();
        }

        private void StartSimulationWithoutPresets()
        {
            var parameters = $"-modeldb {QuoteArgument(ModelPath)}";
            var simulationProcess = new Process { StartInfo = { FileName = SimulatorPath, Arguments = parameters } };

            simulationProcess.Start();
        }

        /// <summary>
        /// Wraps a value in double quotes using Windows command-line escaping. Backslashes are
        /// doubled only before a quote or the closing quote, and each embedded quote gets one extra
        /// backslash. Null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var character in value ?? string.Empty)
            {
                if (character == '\\')
                {
                    // Backslashes are held back until the next character shows whether they need
                    // doubling.
                    backslashes++;
                    continue;
                }
                if (character == '"')
                    builder.Append('\\', backslashes * 2 + 1);
                else
                    builder.Append('\\', backslashes);
                builder.Append(character);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote is not escaped. For example,
            // C:\dir\ becomes "C:\dir\\".
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        #endregion
    }
}
