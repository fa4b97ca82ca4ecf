namespace FOG.GraphControls.Controls.CommonControls
{
	using System.ComponentModel;

	using FOG.Interfaces;

	/// <summary>
	///   A chart that shows one visualizable object; a new object is shown whole.
	/// </summary>
	public abstract class FogSingleVisualizableObjectChart : FogChart
	{
		private IFogVisualizableSpecialObject m_objectToVisualize;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFogVisualizableSpecialObject ObjectToVisualize
		{
			get { return m_objectToVisualize; }
			set
			{
				m_objectToVisualize = value;
				ReloadVisualRepresentation(m_objectToVisualize);
				ZoomAll();
			}
		}

		/// <summary>
		///   Shows the whole object.
		/// </summary>
		public void ZoomAll()
		{
			ZoomWorkAreaToFullExtent();
			ResizeAndRedrawContent();
		}

		protected abstract void ReloadVisualRepresentation(IFogVisualizableSpecialObject objectToVisualize);

		protected abstract void ZoomWorkAreaToFullExtent();
	}
}
