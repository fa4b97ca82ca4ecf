using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Visualization
{
	/// <summary>
	///     Visualizer summarizing all entites inside stormwater catchments.
	/// </summary>
	internal class CatchmentVisualizerStormwaterCatchments : CatchmentVisualizerCatchments
	{
		#region Construction
		/// <summary>
		///     Initializes a new instance of the <see cref="CatchmentVisualizerStormwaterCatchments"/> class.
		/// </summary>
		/// <param name="structure">See <see cref="IFogStructure"/>.
		/// </param>
		/// <param name="outputWorkspace">
		///     See <see cref="IFeatureWorkspace"/>.
		/// </param>
		public CatchmentVisualizerStormwaterCatchments
			(IFogStructure structure, IWorkspace outputWorkspace)
			: base(structure, outputWorkspace)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		///		See <see cref="CatchmentVisualizer.OutputFeatureClassName"/>.
		/// </summary>
		protected override string OutputFeatureClassName
		{
			get
			{
				// Same name as ElementName; it is the name of the output class, not of the element
				// that is read.
				return "Catchment";
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.FeatureLayerName"/>.
		/// </summary>
		protected override string FeatureLayerName
		{
			get
			{
				return Resources.STORMWATER_CATCHMENT;
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.AdditionalFields"/>.
		/// </summary>
		protected override string[] AdditionalFields
		{
			get
			{
				// The sealing degree is carried over from each source catchment as an extra field.
				return new[]
				{
					"SealingDegree"
				};
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.HasSealingDegree"/>.
		/// </summary>
		protected override bool HasSealingDegree
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizerCatchments.ElementName"/>.
		/// </summary>
		protected override string ElementName
		{
			// Base class reads entities of this element to build the stormwater layer.
			get
			{
				return "Catchment";
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizerCatchments.Color"/>.
		/// </summary>
		protected override int Color
		{
			get
			{
				// Light blue fill, kept distinct from the yellow site-area layer.
				return GraphicalUtils.GetRGBColor(153, 204, 255);
			}
		}
		#endregion
	}
}
