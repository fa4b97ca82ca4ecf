/*
 * Shows the general settings dialog, modal or not, exposes project, culture, input and
 * longitudinal profile settings, and offers Load and Store.
 */
using System.Windows.Forms;

namespace FOG.Interfaces
{
	/// <summary>
	/// Manages FOG settings.
	/// </summary>
	public interface IFogSettingsManager
	{
		DialogResult ShowGeneralDialogAsModal();
		void ShowGeneralDialog();
		IGeneralProjectSettings ProjectSettings { get; }
		IGeneralCultureSettings CultureSettings { get; }
		IFogSettings InputSettings { get; }
		FOG.Interfaces.Settings.ILongitudinalProfileSettingProvider LongitudinalProfileSettingsProvider { get; }
		void Load();
		void Store();
		string GetPrefixFogElementName(string elementName);
	}
}
