/*
 * Dockable window of the time series editor, registered under its own name with a caption from
 * resources; its implementation is the one registered for IFogTimeSeries.
 */
using FOG.Common.Properties;
using FOG.GraphControls.ArcMapCommons;
using FOG.Interfaces;

namespace FOG.GraphControls
{
	/// <summary>
	/// Прикрепляемое окно редактора временных рядов.
	/// </summary>
	public class FOGTimeSeriesEditor : FogDockableWindowForm
	{
		public FOGTimeSeriesEditor()
			: base("FOGTimeSeriesEditor", Resources.CAPTION_TIME_SERIES_EDITOR)
		{
		}

		protected override IFogDockableWindowImpl GetImplementation(IDockableWindowImplementations implementations)
		{
			return implementations.GetImplementation<IFogTimeSeries>();
		}
	}
}
