/*
 * Provides ArcMap commands, a tool and a dialog for editing a pipe network: a confirmed delete of
 * selected features together with their dependent objects, a drag tool that moves selected
 * features, a network error check, and a dialog that collects a distance and two options for a new
 * manhole. Delete and move are enabled only while the current project is being edited and some
 * feature layer has a selection. Delete runs inside one workspace edit operation that is aborted
 * if anything throws. The move tool creates a strategy object on click, passes each mouse event to
 * it, and disposes it on deactivation.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using FOG.Common;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using FOG.Project;
using FOG.Project.Network;
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
	#region FOGDesign_DeletePipeNetworkCommand
	// FOGDesign_DeletePipeNetworkCommand

	/// <summary>
	/// Deletes pipe network.
	/// Asks user about action configmation first. 
	/// User must select at least one feature in a map for this command to be enabled.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E380BA45-E316-4a5a-B5CB-5D82B377806A")]
	[ProgId("FOG.Extension.Network.DeletePipeNetworkTool")]
	[ComVisible(true)]
	public sealed class DeletePipeNetworkCommand : FogMxCommand
	{
#pragma warning disable S3260

		public DeletePipeNetworkCommand()
		{
			BitmapName = "FOG.Extension.Network.Design.res.DeletePipeNetworkCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "FOGDesign_DeletePipeNetworkCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.DELETE_PIPE_NETWORK_COMMAND);
		}

		/// <summary>
		/// A Forbidden usage returns here without reaching the base check; every other value is
		/// passed to the base implementation.
		/// </summary>
		protected override void ValidateDemoMode(DemoModeUsage demoMode)
		{
			// Allowed
			if (demoMode == DemoModeUsage.Forbidden)
				return;

			base.ValidateDemoMode(demoMode);
		}

		protected override void OnClicked()
		{
			// Only an explicit Yes goes on to delete; any other answer returns before the
			// workspace is touched.
			if (System.Windows.Forms.DialogResult.Yes != Context.ShowMessage(Common.Properties.Resources.ARE_YOU_SURE_DELETING_FEATURES,
				Common.Properties.Resources.CONFIRM_FEATURE_DELETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
				return;

			DeleteSelectedItems();
		}

		private void DeleteSelectedItems()
		{
			// Created before the try block so the catch can abort this same operation.
			var ws = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

			try
			{
				// Clear all attached objects, 
				// since we don't know what objects will be deleted in the workspace.
				if (CurrentProject != null)
					CurrentProject.Structure.ObjectGroupFactory.DisposeAllFogObjects();

				// Editing starts only after the cached objects are disposed, so no stale in-memory
				// object outlives the deletion.
				ws.StartEditing();

				// One filter is reused for every layer, with its SubFields reset per layer, and
				// released once the loop ends.
				var queryFilter = GdbUtils.CreateQueryFilter(String.Empty, String.Empty);
				IFOGObjectNameSelection oldObjectNames = null;

				// The loop walks a ToList copy of the groups rather than the live collection.
				foreach (var objectGroup in CurrentProject.Structure.ObjectGroupFactory.Groups.ToList())
				{
					var layer = CurrentProject.Structure[objectGroup.GroupName];
					if (layer == null)
						continue;

					var esriLayer = layer.ESRIFeatureLayer;

					// Layers that are invalid or have nothing selected add no names.
					if (esriLayer == null || !esriLayer.Valid || !esriLayer.HasNotEmptySelection())
						continue;

					var selectedFeatureNames = new FogGroupObjectNamesList();

					queryFilter.SubFields = FOGCursor.MakeFieldsList(layer, true, false, layer.Fields.IDFieldName);

					// The cursor reads only selected rows, and the using block disposes it before
					// the dependents are computed.
					using (var cursor = FOGCursor.MakeSearchCursor(esriLayer, queryFilter, true,
						CursorOptions.Selected))
					{
						foreach (var row in cursor.Rows)
						{
							// Each selected row becomes an object name built from its ID field
							// value, read as a string, and its OID.
							var id = (string)GdbUtils.GetRowValue(row, layer.Fields.IDField.ESRIIndex);
							selectedFeatureNames.Add(objectGroup.CreateObjectName(id, row.OID));
						}
					}

					var objectNames = objectGroup.GetAllDependentNames(selectedFeatureNames, true);

					// The first layer's dependents become the accumulator and later layers are
					// merged in. The selected names are then added, so selected features and their
					// dependents are all deleted. Example: two selected manholes in group A with
					// three dependent pipes in group B leave the accumulator holding A:2 and B:3.
					if (oldObjectNames == null)
						oldObjectNames = objectNames;
					else
						oldObjectNames.Include(objectNames);

					oldObjectNames.Add(selectedFeatureNames);
				}

				CommonUtils.ReleaseComObject(queryFilter);

				if (oldObjectNames != null)
				{
					// Deletion happens one group at a time, each group removing only the names
					// recorded under it.
					foreach (string gn in oldObjectNames.GroupNames)
					{
						var objectNamesGrouped = oldObjectNames.GetAllFromGroup(gn);
						CurrentProject.Structure.ObjectGroupFactory.GetGroup(gn)
							.DeleteObjectsWithoutAssociation(objectNamesGrouped);
					}
				}
        // Commits the whole deletion as a single named edit operation.
        ws.StopEditing(FOG.Extension.Properties.Resources.DELETE_NETWORK_FEATURES);

        // The map cache is updated only after a successful commit; after an abort only the refresh
        // below runs.
        Context.DefaultMapContext.UpdateMapCacheIfRequired();
			}
			catch
			{
				// Abort edit
				ws.AbortEditing();
			}

			// Runs on both the success path and the abort path.
			Context.DefaultMapContext.Refresh();
		}

		protected override bool IsEnabled()
		{
			if (base.IsEnabled())
			{
				// Check the preconditions
				try
				{
					// Requires an edit session on the current project and at least one feature
					// layer that has a selection and can be edited through the editor. Any
					// exception during the check leaves the command disabled.
					if (Extension.Editor.IsEditingCurrentProject &&
						Context.DefaultMapContext.GetLayers(ArcMapLayerType.Feature).OfType<IFeatureLayer>().Where(layer => layer.HasNotEmptySelection()).Where(layer => Context.DefaultMapContext.CanEditLayerViaEditor(layer)).Any())
					{
						return true;	
					}
				}
				catch (Exception)
				{
				}
			}

			return false;
		}
#pragma warning restore S3260
	}
	#endregion

	#region FOGDesign_MoveFeaturesTool
	#region FOGDesign_MoveFeaturesTool
	/// <summary>
	/// Moves a selected feature on a map using a drag-drop operation.
	/// User must select at least one feature in a map for this command to be enabled.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9FA80CDB-F98B-42b5-835F-531D5FB69315")]
	[ProgId("FOG.Extension.Network.MoveFeaturesTool")]
	[ComVisible(true)]
	public sealed class MoveFeaturesTool : FogMxTool
	{
		public MoveFeaturesTool()
		{
			CurrentCursor = Cursors.SizeAll;
			BitmapName = "FOG.Extension.Network.Design.res.MoveFeaturesTool.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "FOGDesign_MoveFeaturesTool";
		}

		/// <summary>
		/// Null until the tool is clicked and again after deactivation; the mouse handlers use it
		/// without a null check.
		/// </summary>
		FogMoveFeatureStrategy MoveStrategy
		{
			get;
			set;
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.MOVE_NETWORK_FEATURES_TOOL);
		}

		protected override void OnClicked()
		{
			// A new strategy is built on each click, and Initialize runs before any mouse event
			// reaches it.
			MoveStrategy = new FogMoveFeatureStrategy()
			{
				Structure = CurrentProject.Structure,
				Context = Context,
				OperationName = FOG.Extension.Properties.Resources.MOVE_NETWORK_FEATURES_TOOL
			};
			MoveStrategy.Initialize();
		}

		protected override bool IsEnabled()
		{
			if (base.IsEnabled())
			{
				if (Extension.Editor.IsEditingCurrentProject)
				{
					var layers = Context.DefaultMapContext
						.GetLayers(ArcMapLayerType.Feature)
						.OfType<IFeatureLayer>();
					// Unlike the delete command, this checks only layer validity and selection,
					// not whether the editor can edit the layer.
					return layers.Any(layer => layer.Valid && layer.HasNotEmptySelection());
				}
			}

			return false;
		}

		/// <summary>
		/// Returning true lets deactivation proceed once the strategy is disposed and cleared.
		/// </summary>
		public override bool OnDeactivate()
		{
			if (MoveStrategy != null)
				MoveStrategy.Dispose();
			MoveStrategy = null;

			return true;
		}

#pragma warning disable S3234

		/// <summary>
		/// Screen coordinates become a map point projected into the focus map's spatial reference
		/// before the strategy sees them; down starts the move, move updates it, up completes it.
		/// </summary>
		public override void OnMouseDown(int button, int shift, int x, int y)
		{
			var point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
			point.Project(Context.FocusMap);

			MoveStrategy.StartMoving(point);
		}

		public override void OnMouseMove(int button, int shift, int x, int y)
		{
			if (!MoveStrategy.IsMovingInProcess)
				return;

			// Moves without a pressed button are ignored, so hovering does not drag the network.
			if (button > 0)
			{
				var point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
				point.Project(Context.FocusMap);

				MoveStrategy.UpdateMovingNetworkAtPoint(point);
			}
		}

		public override void OnMouseUp(int button, int shift, int x, int y)
		{
			var point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
			point.Project(Context.FocusMap);

			MoveStrategy.CompleteMoving(point);
		}
#pragma warning restore S3234
	}

	#endregion

	#endregion

	#region FOGDesign_NetworkErrorCheckingCommand
	/// <summary>
	/// Initializes network error checking process.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1C38AB5F-F18D-4bde-B8F6-6DE487FC13F5")]
	[ProgId("FOG.Extension.Network.NetworkErrorCheckingCommand")]
	[ComVisible(true)]
	public sealed class NetworkErrorCheckingCommand : FogMxCommand
	{
		public NetworkErrorCheckingCommand()
		{
			BitmapName = "FOG.Extension.Network.Design.res.NetworkErrorCheckingCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "FOGDesign_NetworkErrorCheckingCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.NETWORK_ERROR_CHECKING_COMMAND);
		}

		/// <summary>
		/// Enabling is left entirely to the base class because this command does not override
		/// IsEnabled.
		/// </summary>
		protected override void OnClicked()
		{
			// Do network error checking
			CurrentProject.Structure.Network.PerformErrorChecking();
		}
	}
	#endregion

	#region FOGDesign_CopyManholeAtDistance
	#region EH_NEW_MANHOLE_AT_DISTANCE
#pragma warning disable S3628
	/// <summary>
	/// New manhole at a given distance dialog.
	/// </summary>
	internal class NewManholeAtDistanceDialog : FOG.Common.StandardApplicationDialog
	{
		/// <summary>
		/// Owns the numeric distance control and is disposed together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkDrawPipe;
		private FOG.Common.FogNumericControl txtDistance;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkCopyManholeAttributes;

		public NewManholeAtDistanceDialog()
		{
			InitializeComponent();
		}

		public double Distance
		{
			get { return txtDistance.DoubleValue; }
			set { txtDistance.Value = value; }
		}

		public bool DrawPipe
		{
			get { return chkDrawPipe.Checked; }
			set { chkDrawPipe.Checked = value; }
		}

		public bool CopyManholeAttributes
		{
			get { return chkCopyManholeAttributes.Checked; }
			set { chkCopyManholeAttributes.Checked = value; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// Validation applies only to an OK close; Cancel closes without checking the distance.
			if (DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// An empty distance or an entered value of zero or less keeps the dialog
				// open, with the text selected for retyping.
				if (txtDistance.IsNull || txtDistance.DoubleValue <= 0)
				{
					CommonUtils.ShowErrorMessage(this, Common.Properties.Resources.DISTANCE_MUST_BE_SPECIFIED);
					e.Cancel = true;
					// Focus returns to the distance box with its text selected, ready to be
					// overwritten.
					txtDistance.Select();
					txtDistance.Focus();
					txtDistance.SelectAll();
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Applies only when the dialog is shown modeless and no earlier handler took the key;
			// the AcceptButton and CancelButton settings are also assigned to these same two
			// buttons.
			if (!e.Handled && !this.Modal)
			{
				if (e.KeyCode == Keys.Escape)
				{
					btnCancel.PerformClick();
				}
				else if (e.KeyCode == Keys.Return)
				{
					btnOk.PerformClick();
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Closing runs OnFormClosing, which can cancel the close if the distance is invalid.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The numeric control accepts the full double range and starts empty, so positivity is
		/// enforced only when closing. Cancel skips validation so it can close while the box is
		/// empty.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewManholeAtDistanceDialog));
			this.chkDrawPipe = new System.Windows.Forms.CheckBox();
			this.txtDistance = new Common.FogNumericControl(this.components);
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkCopyManholeAttributes = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// chkDrawPipe
			// 
			resources.ApplyResources(this.chkDrawPipe, "chkDrawPipe");
			this.chkDrawPipe.Name = "chkDrawPipe";
			this.chkDrawPipe.UseVisualStyleBackColor = true;
			// 
			// txtDistance
			// 
			resources.ApplyResources(this.txtDistance, "txtDistance");
			this.txtDistance.Max = double.MaxValue;
			this.txtDistance.Min = double.MinValue;
			this.txtDistance.Name = "txtDistance";
			this.txtDistance.Value = null;
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkCopyManholeAttributes
			// 
			resources.ApplyResources(this.chkCopyManholeAttributes, "chkCopyManholeAttributes");
			this.chkCopyManholeAttributes.Name = "chkCopyManholeAttributes";
			this.chkCopyManholeAttributes.UseVisualStyleBackColor = true;
			// 
			// NewManholeAtDistanceDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chkCopyManholeAttributes);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtDistance);
			this.Controls.Add(this.chkDrawPipe);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NewManholeAtDistanceDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
#pragma warning restore S3628
	#endregion
	#endregion
}
