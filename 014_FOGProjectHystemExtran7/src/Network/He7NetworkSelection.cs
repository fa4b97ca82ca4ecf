/*
 * Adds this model's selection behaviour to the shared network selection: a completing
 * configurator, an above/below selector, a groups dialog and search-by-ID strategies. The
 * above/below parameters come from a modal dialog, and the search list covers the model's
 * elements, including one combined entry for site areas. The groups dialog is modeless and is
 * limited to a single open instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Network.Selection;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Network.Find;

namespace FOG.Project.HystemExtran7.Network
{
	public sealed class He7NetworkSelection : FogNetworkSelection
	{
		#region public
		public He7NetworkSelection(IBelnoTra extension)
			: base(extension)
		{
			SelectionCompletingConfigurator = new He7SelectionCompletingConfigurator();
		}

		public override FogAboveBelowSelector CreateAboveBelowSelector()
		{
			return new HeAboveBelowSelector();
		}

		/// <summary>
		/// Throws when no project is open. If a groups dialog is already open it is brought to the
		/// front instead of opening a second one. A new dialog is initialized before it is shown,
		/// owned by the application window, and starts processing events only after it is visible.
		/// </summary>
		public override void ShowSelectionManager()
		{
			if (CurrentProject == null)
			{
				throw new InvalidOperationException("Current project is not specified");
			}

			var openedDlg = CommonUtils.FindOpenedForms<He7GroupsDialog>().FirstOrDefault();
			if (openedDlg != null)
			{
				openedDlg.Activate();
				return;
			}

			var dialog = new He7GroupsDialog
			{
				Extension = m_extension
			};
			dialog.Initialize();

			dialog.Show(m_appContext.ApplicationWnd);
			dialog.StartProcessingEvents();
		}
		#endregion

		#region protected

		/// <summary>
		/// Returns null when the user cancels, which signals the caller to abort the selection.
		/// StopOnStructure takes precedence: when it is set, StopOnWeir is forced to false even if
		/// the user ticked it.
		/// </summary>
		protected override FogAboveBelowSelectionParameters GetParametersFromDialog(int startPipeOid)
		{
			var parameters = new He7AboveBelowSelectionParameters
			{
				StartPipeOid = startPipeOid
			};
			using (var dialog = new He7SelectAboveBelowDialog
			{
				Parameters = parameters
			})
			{
				if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
				{
					return null;
				}
			}

			if (parameters.StopOnStructure)
			{
				parameters.StopOnWeir = false;
			}

			return parameters;
		}

		/// <summary>
		/// Adds one ID search strategy per element, labelled with that element's display name. The
		/// site areas entry is the exception: it searches five area elements together under one
		/// resource label.
		/// </summary>
		protected override SortableBindingList<FogSearchStrategy> CreateSearchStrategies()
		{
			var list = new SortableBindingList<FogSearchStrategy>();
			list.Add(new FindByIdSearchStrategy(Structure, Structure["Pipe"].DisplayName, new[]{"Pipe"}));
			list.Add(new FindByIdSearchStrategy(Structure, Structure["Manhole"].DisplayName, new[]{"Manhole"}));
			list.Add(new FindByIdSearchStrategy(Structure, Structure["Catchment"].DisplayName, new[]{"Catchment"}));
			list.Add(new FindByIdSearchStrategy(Structure, Structure["SanitaryCatchment"].DisplayName, new[]{"SanitaryCatchment"}));
			list.Add(new FindByIdSearchStrategy(Structure, Structure["PointSource"].DisplayName, new[]{"PointSource"}));
			list.Add(new FindByIdSearchStrategy(Structure, Structure["StormwaterTreatment"].DisplayName, new[]{"StormwaterTreatment"}));
			list.Add(new FindByIdSearchStrategy(Structure, Resources.SITE_AREAS, new[] { "Building", "Road", "Green", "Water", "VirtualArea" }));
			list.Add(new FindByIdSearchStrategy(Structure, Structure["Raingauge"].DisplayName, new[]{"Raingauge"}));
			return list;
		}
		#endregion
	}
}
