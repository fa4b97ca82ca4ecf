/*
 * Base class for connection line tasks: it rejects null arguments, then creates a components
 * reader and a line writer for one connection type.
 */
using System;
using FOG.Project.Catchment.Connection.Line;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    internal abstract class ConnectionLineConstructingTask
    {
        protected ConnectionLineConstructingTask(FogConnectionLineType connectionType,
            IConnectionSourceConnectivityIndicator connectivityIndicator)
        {
            if (connectionType == null)
                throw new ArgumentNullException(nameof(connectionType));
            if (connectivityIndicator == null)
                throw new ArgumentNullException(nameof(connectivityIndicator));

            ConnectionType = connectionType;
            // The given indicator replaces the reader's default allow-all indicator before any
            // read can happen.
            ComponentsReader = new ConnectionComponentsReader(connectionType)
                {ConnectivityIndicator = connectivityIndicator};
            ConnectionWriter = new ConnectionLineWriter(connectionType);
        }

        protected FogConnectionLineType ConnectionType { get; private set; }

        protected ConnectionComponentsReader ComponentsReader { get; set; }

        protected ConnectionLineWriter ConnectionWriter { get; set; }
    }
}
