/*
 * Sets up a uniqueness check of area IDs over the catchments element and every runoff source
 * layer's element, supplying the element list and warning text to the inherited validator.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Validation;
using System.Collections.Generic;
using System.Linq;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation
{
	/// <summary>
	/// Area Id uniqueness validator.
	/// </summary>
	public sealed class He7NotUniqueAreaIdValidator : HeValidatorNotUniqueLayerSetId
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="project">FOG4.0 project.</param>
		public He7NotUniqueAreaIdValidator( IFogProject project )
			: base( project )
		{ }

		protected override void Init()
		{

			// The catchments element comes first, then one element per runoff dataset layer,
			// looked up in the structure by layer name.
			List<IFogElement> elements = new List<IFogElement>() { Structure[StructureConstants.Catchments.ELEMENT_NAME] };
			elements.AddRange( Structure.RunoffDataset.Layers.Select( runoffSourceLayer =>
				Structure[runoffSourceLayer.Name] ) );

			m_elements = elements;
			m_message = Resources.WARNING_NOT_UNIQUE_AREA_ID;

			// Called last, so the element list and message are already assigned when base
			// initialization runs.
			base.Init();
		}
	}
}
