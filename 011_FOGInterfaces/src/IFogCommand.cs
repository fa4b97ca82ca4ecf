/*
 * Project-change-aware command with bitmap name, button id, checked state and status and tooltip
 * helpers.
 */
namespace FOG.Interfaces
{
	public interface IFogCommand : IFogProjectChangeListener
	{
		string BitmapName { get; }

		string ButtonProgID { get; }
		bool CheckedState { get; set; }

		void ShowArcGISStatusString();
		void ResetCaptionMessageTooltip();
	}
}
