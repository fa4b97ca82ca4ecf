/*
 * Launches an external executable and turns what it reports into .NET events for progress, state,
 * warnings, errors, GIS geometry, finish and exit. Reports arrive as serialized ProcessMessage
 * bytes, either through a named pipe server named by default after the child's process id or, when
 * a subclass opts in, from redirected console lines. OnProcessMessage parses each report and
 * routes it by type to a Fire method, which stamps the child's process id into the event
 * arguments. If a pipe client is also open, every received report is relayed onward behind a size
 * header. Subclasses supply ProcessType and ExeName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Google.Protobuf;
using Fog.Project.HE7Flooding2D.Properties;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
public abstract class ProcessStarter : IProcessStarter
{
	#region Constructors
	/// <summary>
	/// Chains to the parameterless constructor first, so the Process object exists before the
	/// escaped argument string is stored.
	/// </summary>
	protected ProcessStarter(string[] args)
		: this()
	{
		Arguments = EscapeCommandLineArguments(args);
	}
	//------------------------------------------------------------------------------------------
	private static string EscapeCommandLineArguments(string[] args)
	{
		var result = "";
		foreach (var arg in args)
		{
			result += " \"" + Regex.Replace(Regex.Replace(arg, @"(\\*)""", @"$1$1\"""), @"(\\+)\z", @"$1$1") + "\"";
		}
		return result;
	}
	/// <summary>
	/// Creating the Process here lets a subclass change its StartInfo, for example through
	/// StartConsoleRedirector, before Start runs.
	/// </summary>
	protected ProcessStarter()
	{
		HasPipeClient = false;
		process = new Process();
	}
	#endregion
	#region PIPES
	//------------------------------------------------------------------------------------------
	protected void StartPipeClient()
	{
		StartPipeClient(string.Empty);
	}
	/// <summary>
	/// With no name given, the pipe is named after this process's own id. StartPipeServer's default
	/// uses the started child's id, so the two defaults agree when one process launches the other.
	/// </summary>
	protected void StartPipeClient(string name_)
	{
		if (string.IsNullOrEmpty(name_))
		{
			name_ = Process.GetCurrentProcess().Id.ToString();
		}
		pipeClient = new NamedPipeClient(name_);
		pipeClient.Start();
		HasPipeClient = true;
	}
	//------------------------------------------------------------------------------------------
	protected void StopPipeClient()
	{
		// Sends a header with no size set as a last message before closing. An IOException, for
		// example when the reading end is already gone, is ignored, and the finally block still
		// stops the client and clears HasPipeClient.
		if (pipeClient != null)
		{
			ProcessMessage.Types.Header header = new ProcessMessage.Types.Header();
			using (var s = new MemoryStream())
			{
				header.WriteTo(s);
				var data = s.ToArray();
				try
				{
					pipeClient.WriteMessage(data);
				}
				catch (IOException) { }
				finally
				{
					pipeClient.Stop();
					HasPipeClient = false;
				}
			}
		}
	}
	//------------------------------------------------------------------------------------------
	protected void StartPipeServer()
	{
		StartPipeServer(string.Empty);
	}
	/// <summary>
	/// The default name is the child's process id, and it is only filled in once the child is
	/// running. If the name is empty and no process is running, the server is created with an empty
	/// name.
	/// </summary>
	protected void StartPipeServer(string name_)
	{
		if (string.IsNullOrEmpty(name_) && IsRunning)
		{
			name_ = process.Id.ToString();
		}
		pipeServer = new NamedPipeServer(name_);
		pipeServer.InterprocessMessageReceived += InterprocessMessageReceived;
		pipeServer.Start();
	}
	//------------------------------------------------------------------------------------------
	protected void InterprocessMessageReceived(InterprocessDataReceivedEventArgs args)
	{
		// OnProcessMessage returns true for an empty payload, which tells the pipe server to stop
		// reading.
		args.Stop = OnProcessMessage(args.Data);
		if (pipeClient != null)
		{
			ProcessMessage.Types.Header header = new ProcessMessage.Types.Header();
			// The header gives the size of the payload that follows. For an empty payload it
			// carries -1 and no payload is written, so the receiver can tell an empty message from
			// a missing one.
			if (args.Data.Length > 0)
			{
				header.Size = args.Data.Length;
			}
			else
			{
				header.Size = -1;
			}
			using (var s = new MemoryStream())
			{
				header.WriteTo(s);
				try
				{
					pipeClient.WriteMessage(s.ToArray());
					if (args.Data.Length > 0)
					{
						pipeClient.WriteMessage(args.Data);
					}
				}
				catch (IOException)
				{
					// A relay failure stops only the outgoing client; the incoming server keeps
					// running.
					pipeClient.Stop();
				}
			}
		}
	}
	//------------------------------------------------------------------------------------------
	protected void StartConsoleRedirector()
	{
		// Must be called before Start: redirection has to be set before the process launches, and
		// Start only begins the asynchronous line reads when these flags are already true.
		if (process != null)
		{
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.RedirectStandardOutput = true;
			process.OutputDataReceived += ConsoleDataReceived;
			process.ErrorDataReceived += ConsoleDataReceived;
		}
	}
	//------------------------------------------------------------------------------------------
	private void ConsoleDataReceived(object sender, DataReceivedEventArgs e)
	{
		// Standard output and standard error lines share this handler. Only lines that a
		// subclass's IsInterProcessMessage accepts are treated as messages; all others are
		// dropped.
		if (IsInterProcessMessage(e.Data))
		{
			InterprocessMessageReceived(new InterprocessDataReceivedEventArgs(e));
		}
	}
	#endregion
	#region Accessor Methods
	public bool Start()
	{
		return Start(true);
	}
	//------------------------------------------------------------------------------------------
	public bool Start(bool visible_)
	{
		return Start(visible_, true);
	}
	//------------------------------------------------------------------------------------------
	public bool Start(bool visible_, bool pipe_server_)
	{
		// Setting UseShellExecute to false is needed for stream redirection and for CreateNoWindow
		// to take effect. Passing visible_ as false hides the console window.
		process.StartInfo.FileName = ExeName;
		process.StartInfo.Arguments = Arguments;
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.ErrorDialog = false;
		process.StartInfo.CreateNoWindow = !visible_;
		// Without EnableRaisingEvents the Exited handler below would never be called.
		process.EnableRaisingEvents = true;
		process.Exited += ProcessExited;
		bool result = process.Start();
		// The pipe server is started after process.Start so that the default pipe name can use the
		// child's process id.
		if (pipe_server_)
		{
			StartPipeServer();
		}
		if (process.StartInfo.RedirectStandardOutput)
		{
			process.BeginOutputReadLine();
		}
		if (process.StartInfo.RedirectStandardError)
		{
			process.BeginErrorReadLine();
		}
		return result;
	}
	#endregion
	#region Access Methods
	//------------------------------------------------------------------------------------------
	public void Kill()
	{
		// Closes both pipes before killing, so pipe threads are not left waiting on a process that
		// has vanished.
		if (process != null)
		{
			StopPipes();
			process.Kill();
		}
	}
	//------------------------------------------------------------------------------------------
	public bool IsRunning
	{
		get
		{
			// Reading HasExited before the process has been started throws, so IsRunning, and Id
			// through it, are meant for use after Start.
			if (process != null)
			{
				return !process.HasExited;
			}
			return false;
		}
	}
	//------------------------------------------------------------------------------------------
	private void ProcessExited(object sender, EventArgs e)
	{
		// Only exit code 0 counts as success; any other code, including negative ones, produces
		// the error exit message.
		if (process.ExitCode == 0)
		{
			FireExitEvent(ExitMessage, true);
		}
		else
		{
			FireExitEvent(ExitErrorMessage, false);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual bool IsInterProcessMessage(string data_)
	{
		// Base behaviour treats no console line as a message, so redirected output is ignored
		// unless a subclass overrides this.
		return false;
	}
	//------------------------------------------------------------------------------------------
	protected virtual bool OnProcessMessage(byte[] data_)
	{
		// An empty payload means end of stream: no event is raised and true is returned so the
		// caller stops.
		if (data_.Length == 0)
		{
			return true;
		}
		MemoryStream s = new MemoryStream(data_);
		ProcessMessage message = ProcessMessage.Parser.ParseFrom(s);
		// Any point, line or polyline makes the report geometric, which for warnings and errors
		// routes it to the GIS event instead of the plain one.
		bool gis = message.Points.Count > 0 || message.Lines.Count > 0 || message.Polylines.Count > 0;
		MessageEventArgs.ShowFlags showing = (MessageEventArgs.ShowFlags)message.Showing;
		switch (message.Type)
		{
			case ProcessMessage.Types.MessageType.Status:
				// Progress takes precedence over text: a Status report with Progress 40 and some
				// text only raises a progress event. Text is used only when progress is 0 or less,
				// and empty text raises nothing.
				if (message.Progress > 0)
				{
					FireProgressEvent(message.Progress);
				}
				else
				{
					if (message.Text.Length > 0)
					{
						FireStateEvent(message.Text, showing);
					}
				}
				break;
			case ProcessMessage.Types.MessageType.Warning:
				if (gis)
				{
					FireGisDataEvent(message.Text, MessageEventArgs.MessageType.Warning, message.Points.ToList(), message.Lines.ToList(), message.Polylines.ToList());
				}
				else
				{
					FireWarningEvent(message.Text, showing);
				}
				break;
			case ProcessMessage.Types.MessageType.Error:
				if (gis)
				{
					FireGisDataEvent(message.Text, MessageEventArgs.MessageType.Error, message.Points.ToList(), message.Lines.ToList(), message.Polylines.ToList());
				}
				else
				{
					FireErrorEvent(message.Text, showing);
				}
				break;
			// Fatal errors always use the plain error event, even if the report carries geometry.
			case ProcessMessage.Types.MessageType.FatalError:
				FireErrorEvent(message.Text, showing);
				break;
			case ProcessMessage.Types.MessageType.Finished:
				FireFinishEvent(message.Text, showing);
				break;
			case ProcessMessage.Types.MessageType.Failed:
				FireFinishEvent(message.Text, showing, false);
				break;
			default:
				break;
		}
		// Every parsed report returns false, so reading continues until an empty payload arrives.
		return false;
	}
	#endregion
	#region Properties
	public virtual string Name
	{
		get
		{
			switch (ProcessType)
			{
				case EProcessType.ModelGenerator:
					return Resources.MODEL_GENERATOR;
				case EProcessType.Simulation:
					return Resources.SIMULATION;
				case EProcessType.Clipper:
					return Resources.CLIPPER;
				// Any value outside the three known kinds is named like the model generator.
				default: return Resources.MODEL_GENERATOR;
			}
		}
	}
	//------------------------------------------------------------------------------------------
	public int Id
	{
		get
		{
			// Returns 0 when the process is not running, including after it has exited.
			if (IsRunning)
			{
				return process.Id;
			}
			return 0;
		}
	}
	//------------------------------------------------------------------------------------------
	protected string ExitMessage
	{
		get
		{
			// The resource string is used as a format pattern with the process name as its
			// argument.
			return string.Format(Resources.SUCCESSFULLY_FINISHED, Name);
		}
	}
	//------------------------------------------------------------------------------------------
	protected string ExitErrorMessage
	{
		get
		{
			return string.Format(Resources.EXITED_WITH_ERROR, Name);
		}
	}
	//------------------------------------------------------------------------------------------
	private void StopPipes()
	{
		if (pipeClient != null)
		{
			pipeClient.Stop();
		}
		if (pipeServer != null)
		{
			pipeServer.Stop();
		}
	}
	//------------------------------------------------------------------------------------------
	public abstract EProcessType ProcessType
	{
		get;
	}
	//------------------------------------------------------------------------------------------
	protected abstract string ExeName
	{
		get;
	}
	//------------------------------------------------------------------------------------------
	protected bool HasPipeClient
	{
		get;
		set;
	}
	//------------------------------------------------------------------------------------------
	protected bool HasLanguageArgument
	{
		get;
		set;
	}
	#endregion
	#region Events
	public event ProgressEventHandler ProgressChanged;
	public event MessageEventHandler StateChanged;
	public event MessageEventHandler ErrorOccured;
	public event MessageEventHandler WarningOccured;
	public event GisEventHandler GisData;
	public event MessageEventHandler Finished;
	public event MessageEventHandler Exited;
	//------------------------------------------------------------------------------------------
	protected virtual void OnProgressChanged(ProgressEventArgs e)
	{
		// Each On method raises its event only when there are subscribers. Being virtual, they let
		// a subclass intercept events before handlers see them.
		if (ProgressChanged != null)
		{
			ProgressChanged(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual void OnStateChanged(MessageEventArgs e)
	{
		if (StateChanged != null)
		{
			StateChanged(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual void OnErrorOccured(MessageEventArgs e)
	{
		if (ErrorOccured != null)
		{
			ErrorOccured(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual void OnWarningOccured(MessageEventArgs e)
	{
		if (WarningOccured != null)
		{
			WarningOccured(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual void OnGisData(GisEventArgs e)
	{
		if (GisData != null)
		{
			GisData(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual void OnFinished(MessageEventArgs e)
	{
		if (Finished != null)
		{
			Finished(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected virtual void OnExited(MessageEventArgs e)
	{
		if (Exited != null)
		{
			Exited(e);
		}
	}
	//------------------------------------------------------------------------------------------
	protected void FireProgressEvent(int progress_)
	{
		// Every event carries the child's process id, so one handler can serve several starters.
		ProgressEventArgs e = new ProgressEventArgs(process.Id, progress_);
		OnProgressChanged(e);
	}
	//------------------------------------------------------------------------------------------
	protected void FireStateEvent(string message_, MessageEventArgs.ShowFlags showing_)
	{
		MessageEventArgs e = new MessageEventArgs(process.Id, message_, MessageEventArgs.MessageType.Information, showing_);
		OnStateChanged(e);
	}
	//------------------------------------------------------------------------------------------
	protected void FireErrorEvent(string message_, MessageEventArgs.ShowFlags showing_)
	{
		// Warning, error and finish events are always built with State | Log, whatever flags the
		// report carried.
		MessageEventArgs e = new MessageEventArgs(process.Id, message_, MessageEventArgs.MessageType.Error, MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log);
		OnErrorOccured(e);
	}
	//------------------------------------------------------------------------------------------
	protected void FireWarningEvent(string message_, MessageEventArgs.ShowFlags showing_)
	{
		MessageEventArgs e = new MessageEventArgs(process.Id, message_, MessageEventArgs.MessageType.Warning, MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log);
		OnWarningOccured(e);
	}
	//------------------------------------------------------------------------------------------
	protected void FireGisDataEvent(string message_, MessageEventArgs.MessageType type_, List<ProcessMessage.Types.Point> points_, List<ProcessMessage.Types.Line> lines_, List<ProcessMessage.Types.Polyline> polylines_)
	{
		// Each list is sized from the source list's capacity, and each element is converted by an
		// explicit cast to the matching GisEventArgs type.
		List<GisEventArgs.Point> points = new List<GisEventArgs.Point>(points_.Capacity);
		foreach (var p in points_)
		{
			points.Add((GisEventArgs.Point)p);
		}
		List<GisEventArgs.Line> lines = new List<GisEventArgs.Line>(lines_.Capacity);
		foreach (var ln in lines_)
		{
			lines.Add((GisEventArgs.Line)ln);
		}
		List<GisEventArgs.Polyline> polylines = new List<GisEventArgs.Polyline>(polylines_.Capacity);
		foreach (var pl in polylines_)
		{
			polylines.Add((GisEventArgs.Polyline)pl);
		}
		GisEventArgs e = new GisEventArgs(process.Id, message_, type_, points, lines, polylines);
		OnGisData(e);
	}
	//------------------------------------------------------------------------------------------
	protected void FireFinishEvent(string message_, MessageEventArgs.ShowFlags showing_, bool succeed_ = true)
	{
		// With succeed_ left at its default of true the event is typed Finished; a Failed report
		// passes false.
		MessageEventArgs e = new MessageEventArgs(process.Id, message_, succeed_ ? MessageEventArgs.MessageType.Finished : MessageEventArgs.MessageType.Failed, MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log);
		OnFinished(e);
	}
	//------------------------------------------------------------------------------------------
	protected void FireExitEvent(string message_, bool succeed_)
	{
		// Exit events are shown only in State, as Information on success or Error otherwise.
		MessageEventArgs e = new MessageEventArgs(process.Id, message_, succeed_ ? MessageEventArgs.MessageType.Information : MessageEventArgs.MessageType.Error, MessageEventArgs.ShowFlags.State);
		OnExited(e);
	}
	#endregion
	//------------------------------------------------------------------------------------------
	protected virtual string Arguments { get; set; }
	//------------------------------------------------------------------------------------------
	protected Process process;
	/// <summary>
	/// Optional outgoing pipe that receives a copy of every message; it stays null until
	/// StartPipeClient is called.
	/// </summary>
	private NamedPipeClient pipeClient;
	private NamedPipeServer pipeServer;
}
//------------------------------------------------------------------------------------------
}
