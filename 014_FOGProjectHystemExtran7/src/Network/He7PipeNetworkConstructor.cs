/*
 * Creates pipe networks for this model through its own dialog and path parameters. It also writes
 * the model's pipe attributes into each new feature buffer and can add connection points once the
 * pipes exist. The base class drives the sequence; these overrides supply the dialog, the
 * parameter object and the per-pipe and after-creation steps.
 */
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Network.Construction;

namespace FOG.Project.HystemExtran7.Network
{
	internal sealed class He7PipeNetworkConstructor : FogPipeNetworkConstructor
	{
		public He7PipeNetworkConstructor(IBelnoTra extension)
			: base(extension)
		{
		}

		protected override DialogResult ShowDialogForCreatePipeNetwork(INewNetworkPathSource pathSource, INewNetworkPathParameters parameters)
		{
			using (var dialog = new FOGHystemExtranCreateNetworkPipeDialog(CurrentProject, parameters))
			{
				return dialog.ShowDialog(CurrentProject.OwnerHWnd);
			}
		}

		protected override INewNetworkPathParameters CreateNewNetworkPathParameters()
		{
			return new NewHe7NetworkPathParameters();
		}

		/// <summary>
		/// Both end statuses start as false. Slope and diameter are written only when they are not
		/// NaN, and the diameter value is written to Width as well.
		/// </summary>
		protected override void CreatePipe(IFeatureBuffer featureBuffer, IFogElement pipeElement, INewPipeParameters parameters)
		{
			pipeElement.SetRowValue(featureBuffer, "FromStatus", false);
			pipeElement.SetRowValue(featureBuffer, "ToStatus", false);

			if (!double.IsNaN(parameters.Slope))
			{
				pipeElement.SetRowValue(featureBuffer, "Slope", parameters.Slope);
			}
			if (!double.IsNaN(parameters.Diameter))
			{
				pipeElement.SetRowValue(featureBuffer, "Diameter", parameters.Diameter);
				pipeElement.SetRowValue(featureBuffer, "Width", parameters.Diameter);
			}
		}

		/// <summary>
		/// Connection points are built only for model-specific parameters whose flag is set. Plain
		/// parameters skip this step, and the base handling runs afterwards in every case.
		/// </summary>
		protected override void OnPipesCreated(string[] pipeIds, INewPipeParameters parameters)
		{
			var casted = parameters as INewHe7PipeParameters;
			if (casted != null && casted.CreateConnectionPoints)
			{
				new HeBatchConnectionPointConstructor {Structure = Structure}
					.CreateConnectionPointsForPipes(new HeConnectionPointConstructionParameters(), pipeIds);
			}

			base.OnPipesCreated(pipeIds, parameters);
		}
	}
}
