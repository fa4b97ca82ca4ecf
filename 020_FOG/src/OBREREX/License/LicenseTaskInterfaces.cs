/*
 * Licensing tasks declare Validate and Perform, where Perform returns success and a message. Each
 * derived interface adds the one input its task needs: a file path, a single key, or activation
 * parameters.
 */
namespace OBREREX.License
{
	using FOG.Interfaces;

	public interface ILicensingTask
	{
		void Validate();

		ITaskResult Perform();

		bool KeepsDialogOpened { get; }

	}

	public interface ITaskResult
	{
		bool IsSuccessful { get; }
		string Message { get; }
	}

	public interface IApplyActivationFileTask : ILicensingTask
	{
		string ActivationFilePath { get; set; }
	}

	public interface IApplySingleActivationKeyTask : ILicensingTask
	{
		string ActivationKey { get; set; }
	}

	public interface IActivateWithSerialTask : ILicensingTask
	{
		IActivationParameters ActivationParameters { get; set; }
	}
}
