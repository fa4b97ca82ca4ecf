using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;


namespace FOG.Interfaces
{
	/// <summary>
	/// Interface class represents progress dialog manager
	/// </summary>
public interface IFOGProgressDialogManager
{
	/// <summary>
	/// Cancel tracker of the dialog.
	/// </summary>
	ITrackCancel CancelTracker
	{
		get;
	}

	/// <summary>
	/// Tells whether the user has not cancelled yet.
	/// </summary>
	bool CheckContinued();

	void Close();
	
	/// <summary>
	/// Call before the other members; it needs a parent window handle.
	/// </summary>
	void Init( int parentWindowHandle, string title );
	
	/// <summary>
	/// Highest step count of the progress bar.
	/// </summary>
	int MaxRange
	{
		get;
		set;
	}
	
	string Message
	{
		get;
		set;
	}

	void Step();

	/// <summary>
	/// Steps only while not cancelled.
	/// </summary>
	void StepIfNotContinued();

	void ValidateContinued();
	
	/// <summary>
	/// Sets the dialog window to its default position
	/// </summary>
	void ResetPosition();
}
}
