using Google.Protobuf;
using Evdania.Simulation.Messages;
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace FOG.Project.HystemExtran7.FOG2DTools.Simulation
{
    /// <summary>
    /// Provides arguments for SimulationFinished event
    /// </summary>
    public class Simulation2DEventArgs : EventArgs
    {
        /// <summary>
        /// Creates new instance of  <see cref="Simulation2DEventArgs"/> class
        /// </summary>
        /// <param name="finishedDTO">SimulationFinishedDTO instance</param>
        public Simulation2DEventArgs(SimulationFinishedDTO finishedDTO)
        {
            Data = finishedDTO;
        }

        /// <summary>
        /// Gets the data sent by the finished simulation
        /// </summary>
        public SimulationFinishedDTO Data { get; }
    }



    /// <summary>
    /// Implements class which can create NamedPipeServerStream and wait until
    /// another process send the notification to continue, then it can read data from
    /// the main simulation process and notify the subscribers.
    /// </summary>
    internal class Simulation2DNamedPipeServer
    {
        #region Fields

        private readonly NamedPipeServerStream _pipe;
        private readonly string _pipeName;
        private bool _isStarted;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new instance of <see cref="Simulation2DNamedPipeServer"/> class 
        /// with the specified pipe
        /// </summary>
        /// <param name="name">pipe name</param>
        public Simulation2DNamedPipeServer(string name)
        {
            _pipeName = name;
            _pipe = CreateStream();
        }

        #endregion

        #region Event

        /// <summary>
        /// Event, that is raised when simulation process is done
        /// </summary>
        public event EventHandler<Simulation2DEventArgs> SimulationFinished;

        #endregion

        #region Public methods

        /// <summary>
        /// Starts the async work
        /// </summary>
        public void Start()
        {
            // _isStarted is never set, so each call queues another reader on the same pipe.
            if (!_isStarted)
            {
                ThreadPool.QueueUserWorkItem(ReadFromPipe);
                return;
            }
        }

        #endregion

        #region Private Methods

        private NamedPipeServerStream CreateStream()
        {
            //2D simulation manager, only 1 instance is running - 1024 buffer size
            return new NamedPipeServerStream(_pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1024, 1024);
        }

        private void ReadFromPipe(object state)
        {
            try
            {
                while (_pipe != null)
                {
                    //wait for notification from Simulation, that it can read data from pipe
                    if (!_pipe.IsConnected)
                    {
                        // Blocks this pool thread until the simulator connects; there is no
                        // timeout.
                        _pipe.WaitForConnection();
                    }

                    const int initialBufferSize = 1024;

                    var buffer = new byte[initialBufferSize];
                    var received = new MemoryStream();
                    int readLength;
                    do
                    {
                        var ar = _pipe.BeginRead(buffer, 0, initialBufferSize, null, null);
                        // Reads are repeated until the simulator ends the stream, so longer
                        // or chunked messages are received whole.
                        readLength = _pipe.EndRead(ar);
                        received.Write(buffer, 0, readLength);
                    }
                    while (readLength > 0);

                    // the collected chunks are joined into an exact buffer
                    // for parsing
                    var finalMessageBuffer = received.ToArray();
                    var message = SimulationFinishedDTO.Parser.ParseFrom(finalMessageBuffer);

                    var handler = SimulationFinished;
                    
                    handler?.Invoke(this, new Simulation2DEventArgs(message));
                    // Only the first message is handled; the loop exists just to wait for a
                    // connection.
                    break;
                }
            }
            catch (Exception e)
            {
                // A lost pipe or an unreadable message still ends the simulation, as an error.
                SimulationFinished?.Invoke(this, new Simulation2DEventArgs(new SimulationFinishedDTO { Error = true, Message = e.Message }));
            }
        }
        private static SimulationFinishedDTO ReadMessage(PipeStream stream)
        {
            return SimulationFinishedDTO.Parser.ParseFrom(stream);
        }
        #endregion
    }
}
