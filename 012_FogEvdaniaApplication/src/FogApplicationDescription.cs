/*
 * Builds the product description text and derives per-release storage locations for this
 * application. The constructor appends the release version name to a program data subpath and to a
 * registry key path. The ApplicationDescription getter formats a resource template with that name
 * and a year taken from the executing assembly file.
 */
using Fog.Application;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Fog.Evdania.Application
{
	public class FogApplicationDescription : AbstractApplicationDescription
	{
		private readonly IFogApplicationVersion m_applicationVersion;

		public override string ApplicationDescription
		{
			get
			{
				string nl = Environment.NewLine;
				string assembyYearText = GetAssembyYearText();
				// The template gets the release name as {0}, the year as {2} and a line break in
				// every other slot.
				string description = string.Format(Resources.EXTENSION_EVDANIA_INFO_SUFFIX, m_applicationVersion.MainApplicationReleaseVersionName, nl, assembyYearText, nl, nl, nl, nl);

				return $"{AbstractApplicationDescription.ApplicationName} {description}";
			}
		}

		public FogApplicationDescription(IFogApplicationVersion applicationVersion)
		{
			m_applicationVersion = applicationVersion;

			if (applicationVersion == null)
			{
				throw new ArgumentNullException(nameof(applicationVersion));
			}
			
			CommonProgramDataSubpath = "evdania\\FOG\\" + applicationVersion.MainApplicationReleaseVersionName;
			RegistryKeyPath = "Software\\evdania GmbH\\FOG\\" + applicationVersion.MainApplicationReleaseVersionName;
		}

		private static string GetAssembyYearText()
		{
			FileInfo file = new FileInfo(Assembly.GetExecutingAssembly().Location);
			return file.LastWriteTime.Year.ToString(CultureInfo.InvariantCulture);
		}
	}
}
