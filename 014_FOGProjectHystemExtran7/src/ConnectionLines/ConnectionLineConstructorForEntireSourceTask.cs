/*
 * Rebuilds connection lines for all sources of the connection type, or only the selected ones, in
 * three steps: read the sources, read the targets they reference, and write the connections. The
 * progress bar is split into three shares, and each step reports progress through its own share
 * coverer.
 */
using System.Linq;
using FOG.Project.Catchment.Connection.Line;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    // Trace des lignes de connexion pour les éléments source
    internal class ConnectionLineConstructorForEntireSourceTask : ConnectionLineConstructingTask
    {
        public ConnectionLineConstructorForEntireSourceTask(FogConnectionLineType connectionType,
            IConnectionSourceConnectivityIndicator connectivityIndicator)
            : base(connectionType, connectivityIndicator)
        {
        }


        /// <summary>
        /// When true, Perform reads only the selected sources instead of all sources.
        /// </summary>
        public bool UseSelection { get; set; }
        /// <summary>
        /// This is optional: Perform puts a DummyProgressBar in its place when it is null, so
        /// callers may leave it unset.
        /// </summary>
        public IFogProgressBar ProgressBar { get; set; }

        // Fait le travail
        public void Perform()
        {
            if (ProgressBar is null)
            {
                ProgressBar = new DummyProgressBar();
            }
            IFogElement sourceElement = ConnectionType.SourceElement;

            // Three shares match the three share-coverer blocks below. Each coverer is disposed at
            // the end of its using block, before the next one is created.
            ProgressBar.PrepareSimpleTaskSharing(3);
            ProgressBar.Message = string.Format(Resources.UPDATING_CONNECTION_LINES, sourceElement.DisplayName);
            
            System.Collections.Generic.IList<ConnectionSource> sources;
            using (IFogProgressBar shareCoverer = ProgressBar.CreateShareCoverer())
            {
                sources = UseSelection ? ComponentsReader.ReadSelectedSources(shareCoverer) : ComponentsReader.ReadAllSources(shareCoverer);
            }

            System.Collections.Generic.IList<ConnectionComponent> targets;
            using (IFogProgressBar shareCoverer = ProgressBar.CreateShareCoverer())
            {
                // This uses the same filter as the id-based source task: connectable sources only,
                // no null or empty ids, and no duplicates.
                string[] targetIds = sources.Where(source => source.CanBeConnected)
                    .SelectMany(source => source.TargetIds)
                    .Where(targetId => !string.IsNullOrEmpty(targetId))
                    .Distinct()
                    .ToArray();
                targets = ComponentsReader.ReadTargets(targetIds, shareCoverer);
            }

            using (IFogProgressBar shareCoverer = ProgressBar.CreateShareCoverer())
            {
                ConnectionWriter.WriteAllSourceConnections(sources, targets, shareCoverer);
            }
        }
    }
}
