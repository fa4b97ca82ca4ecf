namespace FOG.Interfaces
{
	#region Using
	using FOG.Interfaces;
	#endregion

/// <summary>
/// Interface class represents application interconnection with GUI dialog.
/// </summary>
public interface IFOGProgressUI
{
	/// <summary>
	/// Starts new process.
	/// </summary>
	void Start();

	/// <summary>
	/// Passes current execution process to an external object to show progress
	/// </summary>
	/// <param name="progressStepResult">Parameter that shows what step of progress is done now</param>
	void StepInternally( long progressStepResult);

	/// <summary>
	/// Gets or sets process count steps.
	/// </summary>
	long CountSteps
	{
		// Total steps on the internal scale.
		get;set;
	}

	/// <summary>
	/// Gets or sets coefficient of translation from internal scale to encapsulated progress UI scale.
	/// </summary>
	long ScaleFactor
	{
		// Internal steps are divided down by this factor to match the UI scale. With 1000 steps
		// and a factor of 10, the UI shows 100 steps.
		get;set;
	}

	/// <summary>
	/// Gets or sets additional text of the form.
	/// </summary>
	string CurrentProgressText
	{
		get;set;
	}

	/// <summary>
	/// Gets or sets text within the form.
	/// </summary>
	string Message
	{
		get;set;
	}

	/// <summary>
	/// Gets or sets caption of the form.
	/// </summary>
	string Caption
	{
		get;set;
	}
}
}
