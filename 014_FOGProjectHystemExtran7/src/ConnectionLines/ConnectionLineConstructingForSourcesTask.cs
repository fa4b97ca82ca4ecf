/*
 * Builds connection lines from a given set of source ids. It reads those sources, collects the ids
 * of the targets they point to, reads those targets, and passes both lists to the connection
 * writer.
 */
using System.Linq;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    internal class ConnectionLineConstructingForSourcesTask : ConnectionLineConstructingTask
    {
        public ConnectionLineConstructingForSourcesTask(FogConnectionLineType connectionType,
            IConnectionSourceConnectivityIndicator connectivityIndicator)
            : base(connectionType, connectivityIndicator)
        {
        }

        // Fait le travail
        public void Perform(string[] sourceIds)
        {
            // An empty id array returns before any read or write takes place.
            if (sourceIds.Length == 0)
            {
                return;
            }

            var sources = ComponentsReader.ReadSources(sourceIds);
            // Only sources that can be connected contribute targets, and null or empty ids are
            // dropped. Distinct means two sources sharing one target cause it to be read only
            // once.
            var targetIds = sources
                .Where(source => source.CanBeConnected)
                .SelectMany(source => source.TargetIds)
                .Where(targetId => !string.IsNullOrEmpty(targetId))
                .Distinct()
                .ToArray();
            var targets = ComponentsReader.ReadTargets(targetIds);

            ConnectionWriter.WriteAllSourceConnections(sources, targets);
        }
    }
}
