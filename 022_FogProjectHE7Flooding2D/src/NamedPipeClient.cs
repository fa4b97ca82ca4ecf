/*
 * Connects outward to a local named pipe and writes raw bytes to it. Start must come before
 * WriteMessage, which otherwise throws an IOException. Stop disposes the stream and can be called
 * more than once.
 */
using System.IO;
using System.IO.Pipes;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
/// <summary>
/// Writes to a named pipe that a NamedPipeServer of the same name listens on. WriteMessage
/// writes the bytes as given; the caller sends a header before each message.
/// </summary>
public class NamedPipeClient
{
	public const int CONNECT_TIMEOUT_MS = 5000;
	//------------------------------------------------------------------------------------------
	public NamedPipeClient(string name_)
	{
		Name = name_;
	}
	//------------------------------------------------------------------------------------------
	public string Name { get; private set; }
	//------------------------------------------------------------------------------------------
	public void Start()
	{
		// The server name "." stands for the local machine, and the pipe is opened for writing
		// only.
		stream = new NamedPipeClientStream(".", Name, PipeDirection.Out);
		// If no server accepts the connection within 5000 ms, this throws. The field then holds an
		// unconnected stream, which Stop still disposes.
		stream.Connect(CONNECT_TIMEOUT_MS);
	}
	//------------------------------------------------------------------------------------------
	public void WriteMessage(byte[] data_)
	{
		if (stream == null)
		{
			throw new IOException("Pipe " + Name + " is not connected.");
		}
		stream.Write(data_, 0, data_.Length);
		stream.Flush();
	}
	//------------------------------------------------------------------------------------------
	public void Stop()
	{
		if (stream != null)
		{
			stream.Dispose();
			// Clearing the field makes a second Stop do nothing, and WriteMessage throws again
			// until Start runs.
			stream = null;
		}
	}
	//------------------------------------------------------------------------------------------
	private NamedPipeClientStream stream;
}
//------------------------------------------------------------------------------------------
}
