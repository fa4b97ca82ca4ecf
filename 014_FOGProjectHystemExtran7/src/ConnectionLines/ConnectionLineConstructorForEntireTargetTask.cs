/*
 * Rebuilds connection lines for every target. It reads all targets, reads the sources attached to
 * their ids, and writes the connections between them. Progress shows only the single message set
 * by Initialize, because the reads and the write are called without the progress bar.
 */
using System.Linq;
using FOG.Project.Catchment.Connection.Line;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    // Trace des lignes de connexion pour les éléments cibles
    internal class ConnectionLineConstructorForEntireTargetTask : ConnectionLineConstructingTask
    {
        public ConnectionLineConstructorForEntireTargetTask(FogConnectionLineType connectionType, IConnectionSourceConnectivityIndicator connectivityIndicator)
            : base(connectionType, connectivityIndicator)
        {
        }


        public bool UseSelection { get; set; }
        public IFogProgressBar ProgressBar { get; set; }

        // Fait le travail
        public void Perform()
        {
            // A missing progress bar is replaced by a DummyProgressBar, so the Initialize call
            // below needs no null check.
            if(ProgressBar is null)
            {
                ProgressBar = new DummyProgressBar();
            }
            IFogElement sourceElement = ConnectionType.SourceElement;

            ProgressBar.Initialize(string.Format(Resources.UPDATING_CONNECTION_LINES, sourceElement.DisplayName), 1);
            System.Collections.Generic.IList<ConnectionComponent> targets = ComponentsReader.ReadAllTargets();

            // Sources are looked up from the target side using the id of every target that was
            // read. They are turned into an array before writing.
            ConnectionSource[] sources = ComponentsReader.ReadSourcesForTargets(targets
                .Select(target => target.Id)
                .ToArray())
                .ToArray();

            ConnectionWriter.WriteAllSourceConnections(sources, targets);
        }
    }
}
