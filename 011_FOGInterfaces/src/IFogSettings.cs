/*
 * A settings page exposes a Windows Forms control, nested sub-pages and an applying priority, and
 * Initialize, Apply and DisposeControls act on it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Interfaces
{
	/// <summary>
	/// Settings page.
	/// </summary>
	public interface IFogSettings
	{
		void Apply();
		Control Control { get; }
		bool HasSubSettings { get; }
		string Name { get; }
		string DisplayName { get; }
		IEnumerable<IFogSettings> SubSettings { get; }
		void Initialize();
		bool CanModifySettings();
		int ApplyingPriority { get; set; }
		void DisposeControls();
	}
}
