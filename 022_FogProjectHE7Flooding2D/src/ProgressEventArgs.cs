/*
 * Reports the progress of one child process; the sender and the value are fixed at construction.
 */
using System;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
public class ProgressEventArgs : EventArgs
{
	public ProgressEventArgs(int sender_, int progress_)
	{
		Sender = sender_;
		Progress = progress_;
	}
	//------------------------------------------------------------------------------------------
	/// <summary>
	/// Process id of the child process that reported the progress.
	/// </summary>
	public int Sender { get; private set; }
	/// <summary>
	/// The value is stored as given, with no range check.
	/// </summary>
	public int Progress { get; private set; }
}
//------------------------------------------------------------------------------------------
}
