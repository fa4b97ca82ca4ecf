using System;
using System.Diagnostics;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
/// <summary>
/// One message received from a child process. Setting Stop tells the receiver to stop listening.
/// </summary>
public class InterprocessDataReceivedEventArgs : EventArgs
{
	public InterprocessDataReceivedEventArgs(byte[] data_)
	{
		Data = data_;
	}
	//------------------------------------------------------------------------------------------
	/// <summary>
	/// A message written to the console: one line holding the message bytes in Base64.
	/// </summary>
	public InterprocessDataReceivedEventArgs(DataReceivedEventArgs e_)
		: this(Convert.FromBase64String(e_.Data.Trim()))
	{
	}
	//------------------------------------------------------------------------------------------
	public byte[] Data { get; private set; }
	public bool Stop { get; set; }
}
//------------------------------------------------------------------------------------------
}
