/*
 * Dockable window form for the tabular data editor: it hands the base class its name and resource
 * caption and selects the IFogTabularDataDataset implementation from the supplied set.
 */
using FOG.Common.Properties;
using FOG.GraphControls.ArcMapCommons;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls
{
	/// <summary>
	/// Прикрепляемое окно редактора табличных данных.
	/// </summary>
	public class FogOldTabularDataEditor : FogDockableWindowForm
	{
		public FogOldTabularDataEditor()
			: base("FogOldTabularDataEditor", Resources.CAPTION_TABULAR_DATA_EDITOR)
		{
		}

		protected override IFogDockableWindowImpl GetImplementation(IDockableWindowImplementations implementations)
		{
			return implementations.GetImplementation<IFogTabularDataDataset>();
		}
	}
}
