/*
 * Start opens an inbound pipe that accepts a single client and runs Listen on a background thread,
 * which waits for the writer and then reads messages in a loop. Each message is read in two steps
 * through ReadExactly: the fixed-size header first, then as many payload bytes as the header's
 * Size gives. Stop and the listening thread share the stream and the stopped flag, and Start must
 * run before any message can arrive.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
/// <summary>
/// Listens on a named pipe for messages of a child process. Each message is a
/// ProcessMessage.Types.Header of HEADER_LENGTH bytes followed by Size bytes of data; a size of
/// -1 stands for an empty message. Every message raises InterprocessMessageReceived on the
/// listening thread; the server stops when a handler sets Stop or the writer closes the pipe.
/// </summary>
public class NamedPipeServer
{
	public const int HEADER_LENGTH = 5;
	//------------------------------------------------------------------------------------------
	public NamedPipeServer(string name_)
	{
		Name = name_;
	}
	//------------------------------------------------------------------------------------------
	public event InterprocessDataReceivedEventHandler InterprocessMessageReceived;
	//------------------------------------------------------------------------------------------
	public string Name { get; private set; }
	//------------------------------------------------------------------------------------------
	public void Start()
	{
		// Only one server instance is allowed for this name, and data flows only from the child to
		// this side.
		stream = new NamedPipeServerStream(Name, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
		// As a background thread it does not keep the process alive after the main threads end.
		thread = new Thread(Listen) { IsBackground = true, Name = "NamedPipeServer " + Name };
		thread.Start();
	}
	//------------------------------------------------------------------------------------------
	public void Stop()
	{
		stopped = true;
		var s = stream;
		if (s != null)
		{
			s.Dispose();
		}
	}
	//------------------------------------------------------------------------------------------
	private void Listen()
	{
		try
		{
			stream.WaitForConnection();
			// The flag is checked only between messages, so a Listen blocked in a wait or read
			// notices Stop only after that call returns or throws.
			while (!stopped)
			{
				byte[] head = ReadExactly(HEADER_LENGTH);
				if (head == null)
				{
					break;
				}
				ProcessMessage.Types.Header header = ProcessMessage.Types.Header.Parser.ParseFrom(head);
				// Any Size of zero or less gives an empty array without reading; for example, Size
				// 12 reads exactly 12 more bytes.
				byte[] data = header.Size > 0 ? ReadExactly(header.Size) : new byte[0];
				if (data == null)
				{
					break;
				}
				var args = new InterprocessDataReceivedEventArgs(data);
				// Handlers run on this thread, so the next message is not read until they return.
				InterprocessMessageReceived?.Invoke(args);
				if (args.Stop)
				{
					break;
				}
			}
		}
		catch (IOException) { }
		catch (ObjectDisposedException) { }
		catch (InvalidOperationException) { }
		finally
		{
			// The stream is disposed on every exit, so each Start needs a new stream.
			stream.Dispose();
		}
	}
	//------------------------------------------------------------------------------------------
	private byte[] ReadExactly(int count_)
	{
		byte[] buffer = new byte[count_];
		int read = 0;
		while (read < count_)
		{
			// Read may return fewer bytes than asked for, so the loop continues; 0 means the
			// writer closed the pipe.
			int n = stream.Read(buffer, read, count_ - read);
			if (n <= 0)
			{
				return null;
			}
			read += n;
		}
		return buffer;
	}
	//------------------------------------------------------------------------------------------
	private NamedPipeServerStream stream;
	private Thread thread;
	/// <summary>
	/// The volatile flag lets the listening thread see a write made by Stop on another thread.
	/// </summary>
	private volatile bool stopped;
}
//------------------------------------------------------------------------------------------
}
