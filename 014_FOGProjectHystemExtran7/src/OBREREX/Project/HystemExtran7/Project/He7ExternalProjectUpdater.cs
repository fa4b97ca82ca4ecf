/*
 * Registers a HystemExtran 7 project updater through the MEF Export attribute. It names the
 * project type, points the template at its map document, and adds a spatial-reference synonym
 * after base validation.
 */
using System.ComponentModel.Composition;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project.Updater;
using FOG.Project.ProjectManagement.Update;

namespace FOG.Project.HystemExtran7.Project
{
	[Export(typeof (IFogExternalProjectUpdator))]
	public class He7ExternalProjectUpdater : HeExternalProjectUpdater
	{
		public He7ExternalProjectUpdater()
		{
			Caption = @"Hystem Extran 7";
			TypeName = @"HystemExtran7";
			// Because we use Hystem Data Manager
			ProjectType = ProjectTypes.HystemExtran7;
		}

		protected override void InitializeTemplateDataset(IFogProjectTemplateDatasetInitialize templateDatasetInitialize)
		{
			templateDatasetInitialize.MapDocument = "HystemExtran7.mxd";
		}

		/// <summary>
		/// The synonym is added only after base validation completes without throwing.
		/// </summary>
		protected override void Validate()
		{
			base.Validate();

			((IFogProjectTemplateSynonims)(object)TemplateDataset).AddSpatialReferenceSynonim("GCS_WGS_1984", "WGS");
		}
	}
}
