/*
 * Lets the user optimize the map through a dialog: rebuild the model's spatial index, switch the
 * map's automatic caching, and build or empty the map cache. OnClicked seeds the dialog with the
 * map's current auto-cache state, reads the three choices on OK and passes them to OptimizeMap.
 * OptimizeMap runs the index update first, then the auto-cache switch, then the cache build or
 * clear. The index update and the index drop follow one pattern: hide all layers, run the
 * optimizer with a progress dialog, then restore visibility and refresh in a finally block.
 * Failures become info, warning or error messages instead of propagating.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Structure;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fog.Extension.Utilities
{
	public abstract class OptimizeMapCommand : FogMxCommand
	{
		public OptimizeMapCommand()
		{
			BitmapName = "Fog.Extension.Utilities.res.OptimizeMapCommand.bmp";
			CommandName = "FOG_OptimizeMapCommand";
			ResetCaptionMessageTooltip();
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.OPTIMIZE_MAP_COMMAND_CAPTION);
		}

		protected override void OnClicked()
		{
			// When the dialog is cancelled nothing is optimized and the map is left as it is.
			bool cacheMap = false;
			bool updateModelSpaialIndex = false;
			bool autoCacheMap = false;

			using (var optimizeMapDialog = new OptimizeMapDialog())
			{
				// Preselecting the current auto-cache state means OK without changes leaves auto
				// caching as it is.
				optimizeMapDialog.AutoCacheMap = IsMapInAutoCachingMode();
				if (optimizeMapDialog.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
				{
					cacheMap = optimizeMapDialog.CacheMap;
					updateModelSpaialIndex = optimizeMapDialog.UpdateModelSpatialIndex;
					autoCacheMap = optimizeMapDialog.AutoCacheMap;
				}
				else
				{
					return;
				}
			}

			// Processing pending window messages lets the closed dialog disappear from the screen
			// before the optimization holds the UI thread.
			System.Windows.Forms.Application.DoEvents();

			OptimizeMap(cacheMap, updateModelSpaialIndex, autoCacheMap);
		}

		private bool IsMapInAutoCachingMode()
		{
			return ((IMapCache)Context.DefaultMapContext.Map).AutoCacheActive;
		}
		protected void OptimizeMap(bool cacheMap, bool updateModelSpatialIndex, bool autoCacheMap)
		{
			try
			{
				// обновить пространственный индекс
				if (updateModelSpatialIndex) UpdateModelSpatialIndex();

				// автокешировать карту
				AutoCacheMap(autoCacheMap);

				// With autoCacheMap true the cache is neither built nor emptied. With cacheMap
				// true and auto off, a cache of the current extent is built. With both false the
				// cache is emptied. For example, cacheMap true and autoCacheMap true builds
				// nothing.
				if (cacheMap && (!autoCacheMap))
				{
					CacheMap();
				}
				else if ((!cacheMap) && (!autoCacheMap))
				{
					((IMapCache)Context.DefaultMapContext.Map).EmptyCache();
				}
			}
			catch (OperationAbortedException oaEx)
			{
				Context.ShowInfoMessage(oaEx.Message);
			}
			catch (FogSchemaLockException fslEx)
			{
				Context.ShowWarningMessage(fslEx.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}

		protected override bool IsEnabled()
		{
			// Disabled while the current project is being edited, so index and cache work run only
			// outside an edit session.
			return base.IsEnabled() && (CurrentProject != null) && (!CurrentProject.Structure.Extension.Editor.IsEditingCurrentProject);
		}

		private void UpdateModelSpatialIndex()
		{
			if (CurrentProject == null) return;

			var progressBar = new ArcMapProgressDialogProgressBar(Context.Application.hWnd);

			// Keys are positions in the layers list, so restoring visibility depends on that list
			// keeping its order until the finally block.
			Dictionary<int, bool> oldModelVisibility = new Dictionary<int, bool>();

			var mxDoc = CurrentProject.Structure.Application.Document as IMxDocument;
			var focusMap = mxDoc.FocusMap;
			var appCtx = new FOG.Common.ApplicationContext(CurrentProject.Structure.Application);
			var layers = appCtx.GetMapContext(focusMap).GetLayers(ArcMapLayerType.AnyLayer).ToList();

			for (int i = 0; i < layers.Count; i++)
			{
				oldModelVisibility.Add(i, layers[i].Visible);
				// Every layer is hidden before the optimizer runs, and the finally block restores
				// each one's old visibility even if the optimizer throws.
				layers[i].Visible = false;
			}

			try
			{
				var spatialIndexOptimizer = new FogSpatialIndexOptimizer()
				{
					Context = this.Context,
					ProgressBar = progressBar
				};

				spatialIndexOptimizer.UpdateModelSpatialIndex2(CurrentProject.Structure);
			}
			finally
			{
				progressBar.Hide();

				for (int i = 0; i < layers.Count; i++)
					layers[i].Visible = oldModelVisibility[i];

				// The view refresh redraws the map, and UpdateContents refreshes the table of
				// contents so the restored visibility shows there too.
				var cxt = new FOG.Common.ApplicationContext(CurrentProject.ConfigurationManager.Application);
				cxt.ActiveView.Refresh();
				((IMxDocument)cxt.Document).UpdateContents();
			}
		}

		/// <summary>
		/// Uses the same hide, run and restore sequence as UpdateModelSpatialIndex, but drops the
		/// model's spatial index instead of rebuilding it.
		/// </summary>
		protected void DropSpatialIndex()
		{
			if (CurrentProject == null) return;

			var progressBar = new ArcMapProgressDialogProgressBar(Context.Application.hWnd);

			Dictionary<int, bool> oldModelVisibility = new Dictionary<int, bool>();

			var mxDoc = CurrentProject.Structure.Application.Document as IMxDocument;
			var focusMap = mxDoc.FocusMap;
			var appCtx = new FOG.Common.ApplicationContext(CurrentProject.Structure.Application);
			var layers = appCtx.GetMapContext(focusMap).GetLayers(ArcMapLayerType.AnyLayer).ToList();

			for (int i = 0; i < layers.Count; i++)
			{
				oldModelVisibility.Add(i, layers[i].Visible);
				layers[i].Visible = false;
			}

			try
			{
				var spatialIndexOptimizer = new FogSpatialIndexOptimizer()
				{
					Context = this.Context,
					ProgressBar = progressBar
				};

				spatialIndexOptimizer.DropModelSpatialIndex(CurrentProject.Structure);
			}
			finally
			{
				progressBar.Hide();

				for (int i = 0; i < layers.Count; i++)
					layers[i].Visible = oldModelVisibility[i];

				var cxt = new FOG.Common.ApplicationContext(CurrentProject.ConfigurationManager.Application);
				cxt.ActiveView.Refresh();
				((IMxDocument)cxt.Document).UpdateContents();
			}
		}

		/// <summary>
		/// Builds the cache only for the map's extent at the time of the call.
		/// </summary>
		private void CacheMap()
		{
			((IMapCache)Context.DefaultMapContext.Map).BuildCache(((IActiveView)Context.DefaultMapContext.Map).Extent);
		}
		private void AutoCacheMap(bool autocache)
		{
			// AutoCacheActive changes only when the requested mode differs from the current one.
			// Current on with requested off sets it false, current off with requested on sets it
			// true, and on/on or off/off leave it untouched.
			var curMapUsesAutoCaching = IsMapInAutoCachingMode();
			var curAutoCachingMode = (IMapCache)Context.DefaultMapContext.Map;
			if (curMapUsesAutoCaching && (!autocache))
			{
				curAutoCachingMode.AutoCacheActive = false;
				return;
			}
			if ((!curMapUsesAutoCaching) && autocache)
			{
				curAutoCachingMode.AutoCacheActive = true;
				return;
			}
		}
		#endregion
	} // OptimizeMapCommand
} // Fog.Extension.Utilities
