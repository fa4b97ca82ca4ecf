using System;

namespace FOG.License
{
	/// <summary>
	/// Thrown when a licence can't be read, checked, applied or activated. The message is meant
	/// for the user; the licensing tasks turn it into a failed result.
	/// </summary>
	public class LicenseException : Exception
	{
		public LicenseException(string message) : base(message)
		{
		}

		public LicenseException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
