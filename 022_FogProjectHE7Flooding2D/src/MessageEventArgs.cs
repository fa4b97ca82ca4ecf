/*
 * A text message from a child process, with its kind and the places where it is to be shown. All
 * values are set once in the constructor and are read-only afterwards.
 */
using System;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
public class MessageEventArgs : EventArgs
{
	/// <summary>
	/// The values are single bits, so places combine with |; for example, State | Log is 3. None
	/// (0) sets no bit.
	/// </summary>
	[Flags]
	public enum ShowFlags
	{
		None = 0,
		State = 1,
		Log = 2,
		Dialog = 4
	}
	//------------------------------------------------------------------------------------------
	public enum MessageType
	{
		Information,
		Warning,
		Error,
		Finished,
		Failed
	}
	//------------------------------------------------------------------------------------------
	public MessageEventArgs(int sender_, string message_, MessageType type_, ShowFlags showing_)
	{
		Sender = sender_;
		Message = message_;
		Type = type_;
		Showing = showing_;
	}
	//------------------------------------------------------------------------------------------
	/// <summary>
	/// Process id of the child process that sent the message.
	/// </summary>
	public int Sender { get; private set; }
	public string Message { get; private set; }
	public MessageType Type { get; private set; }
	public ShowFlags Showing { get; private set; }
}
//------------------------------------------------------------------------------------------
}
