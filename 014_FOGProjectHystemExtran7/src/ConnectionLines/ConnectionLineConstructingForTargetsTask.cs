/*
 * Builds connection lines from a given set of target ids. It reads those targets, reads the
 * sources attached to them, and passes both to the connection writer.
 */
using System.Linq;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    internal class ConnectionLineConstructingForTargetsTask : ConnectionLineConstructingTask
    {
        public ConnectionLineConstructingForTargetsTask(FogConnectionLineType connectionType,
            IConnectionSourceConnectivityIndicator connectivityIndicator)
            : base(connectionType, connectivityIndicator)
        {
        }

        // Fait le travail
        public void Perform(string[] targetIds)
        {
            // An empty id array returns before any read or write takes place.
            if (targetIds.Length == 0)
            {
                return;
            }

            var targets = ComponentsReader.ReadTargets(targetIds);
            // The ids are taken again from the targets that were read, with null or empty ones
            // skipped. The sources are turned into an array before writing.
            var sources = ComponentsReader.ReadSourcesForTargets(targets
                .Select(target => target.Id)
                .Where(targetId => !string.IsNullOrEmpty(targetId))
                .ToArray())
                .ToArray();

            ConnectionWriter.WriteAllSourceConnections(sources, targets);
        }
    }
}
