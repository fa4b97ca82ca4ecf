/*
 * Reports this assembly's version as the application version, with strict project version
 * validation, and starts an unforced background update search whose result is not returned.
 */
using Fog.Application;
using System.Reflection;

namespace Fog.Evdania.Application
{
	internal class FogEvdaniaApplicationVersion : FogApplicationVersion
	{
		public FogEvdaniaApplicationVersion()
		{
			IsStrictProjectVersionValidation = true;

			AssemblyName assemblyName = System.Reflection.Assembly.GetAssembly(typeof(FogEvdaniaApplicationVersion)).GetName();
			ApplicationVersion = assemblyName.Version;
		}

		public override void CheckForApplicationUpdates()
		{
			He7UpdateChecker checker = new He7UpdateChecker();
			checker.CheckForUpdates();
		}
	}
}
