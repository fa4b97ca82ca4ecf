/*
 * Configures the host framework for this application and manages its language list. The list
 * starts as German only and is rebuilt from the license whenever an extension initializes or the
 * license changes. SelectedCulture matches the saved culture name against that list and otherwise
 * falls back to a best-fitting UI culture. CheckInstallation checks the German satellite
 * assemblies, and an environment variable switches on internal mode.
 */
using Fog.Application;
using Fog.Evdania.Application.License;
using Fog.Evdania.Application.Properties;
using Fog.Evdania.Application.ProjectManagement;
using Fog.Evdania.Application.Settings;
using Fog.Evdania.Application.Settings.Input;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fog.Evdania.Application
{
	/// <summary>
	/// Exported to MEF under the contract name "Evdania App"; importers pick the application by that
	/// name.
	/// </summary>
	[Export("Evdania App", typeof(IFogApplication))]
	public sealed class FogEvdaniaApplication : FogAbstractApplication
	{
		public override bool KeepDerivedTemplatesForSpatialReferences => false;

		public FogEvdaniaApplication()
		{
			// Version must be set before Description, whose constructor throws on a null version.
			Version = new FogEvdaniaApplicationVersion();
			Description = new FogApplicationDescription(Version);
			SettingsFilter = new EvdaniaSettingsFilter();
			Licensing = new EvdaniaApplicationLicensing(this);
			ExampleDataManager = new He7ExampleDataManager();
			TemplateExtractor = new He7TemplateExtractor(this);
			// German is the only culture until OnLicenceChange adds licensed ones.
			CultureInfo germanCulture = new CultureInfo("de");
			AvailableCultures = new List<CultureInfo> { germanCulture };
			LegacyTemplateCulture = germanCulture;
		}

		public override void ShowAbout()
		{
			using (He7AboutDialog aboutDialog = new He7AboutDialog(BelnoTra))
			{
				aboutDialog.ShowDialog(FOG.Common.ApplicationContext.Current.ApplicationWnd);
			}
		}

		public override IFogSettings GetInputSettings(IBelnoTra extension)
		{
			return new He7InputSettings(extension);
		}

		public override CultureInfo SelectedCulture
		{
			get
			{
				if (AvailableCultures == null || AvailableCultures.Count < 1)
				{
					throw new FogValidationException("No language available");
				}

				string selectedCulture = Settings74.Default.CultureName;

				// A saved name that matches no entry, for example after the license for that
				// language is gone, falls back to GetBestFittingUiCulture.
				if (AvailableCultures.All(culture => culture.Name != selectedCulture))
				{
					return GetBestFittingUiCulture();
				}

				return AvailableCultures.First(cultureInfo => cultureInfo.Name == selectedCulture);
			}
			set
			{
				if (value.Name != Settings74.Default.CultureName)
				{
					Settings74.Default.CultureName = value.Name;
					Settings74.Default.Save();
				}
			}
		}

		private CultureInfo GetBestFittingUiCulture()
		{
			// Example: UI culture de-AT gives "de" and matches German; fr-FR with German and en-US
			// available falls through to en-US; with neither match the first entry wins.
			CultureInfo uiCulture = CultureInfo.CurrentUICulture;
			string mainCultureName = uiCulture.TwoLetterISOLanguageName;

			// mainCulture
			CultureInfo bestFittingCulture = AvailableCultures.FirstOrDefault(cultureInfo => cultureInfo.TwoLetterISOLanguageName == mainCultureName);
			if (bestFittingCulture != null)
			{
				return bestFittingCulture;
			}

			// englisch
			bestFittingCulture = AvailableCultures.FirstOrDefault(cultureInfo => cultureInfo.TwoLetterISOLanguageName == "en");
			if (bestFittingCulture != null)
			{
				return bestFittingCulture;
			}

			return AvailableCultures[0];
		}

		public override void OnExtensionInitializing(IBelnoTra extension)
		{
			// Cultures and the training flag are taken from the license before the base
			// initialization runs.
			OnLicenceChange(extension);
			base.OnExtensionInitializing(extension);
		}

		public override void OnLicenceChange(IBelnoTra extension)
		{
			// The list is rebuilt in place, German first, then each licensed culture whose Name is
			// not yet present, so duplicates from the license are dropped.
			AvailableCultures.Clear();
			AvailableCultures.Add(new CultureInfo("de"));

			foreach (CultureInfo culture in extension.License.AdditionalLicensedCultures)
			{
				if (AvailableCultures.All(item => item.Name != culture.Name))
				{
					AvailableCultures.Add(culture);
				}
			}
			IsTrainingVersion = extension.License.IsTrainingVersion;
		}

		public override void CheckInstallation()
		{
			// Each of the ten assemblies must have a German satellite resource file in the "de"
			// folder beside the application assemblies; the first missing one aborts loading with
			// FogApplicationLoadingException.
			string germanResourceDirectory = Path.Combine(FileSystemContext.Default.AssemblyDirectory, "de");
			string[] assemblyNames =
			{
				"FogApplication",
				"FOGCommon",
				"BelnoTra",
				"FOGGraphControls",
				"FogHeExtension",
				"FogEvdaniaApplication",
				"FOGProject",
				"FOGProjectHystemExtran7",
				"LicenseProtectorLicensing",
				"ProjectUpdater"
			};
			foreach (string assemblyName in assemblyNames)
			{
				string resourceFile = assemblyName + ".resources.dll";
				string path = Path.Combine(germanResourceDirectory, resourceFile);
				if (!File.Exists(path))
				{
					throw new FogApplicationLoadingException($"Missing resource file {path} in installation.");
				}
			}
		}

		public override bool IsInInternalMode
		{
			get
			{
				string internEnvironmentVariable = Environment.GetEnvironmentVariable("HE7intern");
				// Surrounding whitespace is ignored: " 1 " enables internal mode, while "true" or
				// "01" do not.
				return !string.IsNullOrEmpty(internEnvironmentVariable) && internEnvironmentVariable.Trim() == "1";
			}
		}
	}
}
