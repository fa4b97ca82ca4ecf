using ESRI.ArcGIS.Framework;
using System.Windows.Forms;

namespace FOG.Interfaces
{
	/// <summary>
	/// An implementation interface for dockable window dock windows
	/// </summary>
	public interface IFogDockableWindowImpl
	{
		/// <summary>
		/// User data attached to the window.
		/// </summary>
		object WindowUserData { get; }
		/// <summary>
		/// The caption and the control give the window's title and content.
		/// </summary>
		string Caption { get; }
		Control ImplementingControl { get; }

		/// <summary>
		/// Call before the window is shown.
		/// </summary>
		void Initialize(IFogApplication fogApplication, IApplication application);

		/// <summary>
		/// Should be true, unless there is some important reason to keep it in the other availability state
		/// </summary>
		bool CloseWindowOnProjectChange { get; }
	}
}
