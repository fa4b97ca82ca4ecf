/*
 * Exception that carries only a message, with no inner exception.
 */
using System;

namespace FOG.License
{
	public class DemoLicenseException : Exception
	{
		public DemoLicenseException(string message) : base(message)
		{
            
		}
	}
}
