/*
 * Shows a dialog that lists the visible parameter sets of a structure in a tree, grouped under
 * root-level category nodes, and shows the editor control of the chosen set in a placeholder
 * panel. Callers set Structure and ParameterSets before the form loads, because OnLoad reads
 * Structure.Extension to connect the mediators and ApplicationContext and then builds the tree.
 * Selecting a node swaps that set's control into the panel. OK, Apply and closing with OK save
 * through ParameterSets.Save(). On close, every control is unhooked from its tree node and
 * disposed before the mediators are released.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.SpecificObjects.Parameters
{
	public class FogMultipleParameterSetsDialog : StandardApplicationDialog
	{
		/// <summary>
		/// Connected to the project repository in AttachToProject and disposed in OnFormClosed.
		/// </summary>
		private readonly CancelOnProjectChangedMediator m_cancelOnProjectChangeMediator =
			new CancelOnProjectChangedMediator();

		/// <summary>
		/// Controls OK and Apply: their enabled state follows the workspace edit state, checked in
		/// AttachToProject.
		/// </summary>
		private readonly EditModeOnlyControlsMediator m_editModeOnlyButtonMediator =
			new EditModeOnlyControlsMediator();

		private readonly FogResizeWindowToFitControlStrategy m_resizeStrategy;

		public FogMultipleParameterSetsDialog()
		{
			InitializeComponent();

			trvSettings.BeforeSelect += OnTreeItemBeforeSelect;
			DialogHelpCode = FogHelpCodes.Unknown;

			m_cancelOnProjectChangeMediator.CancelButton = btnCancel;
			m_editModeOnlyButtonMediator.AddButton(btnOK);
			m_editModeOnlyButtonMediator.AddButton(btnApply);

			// Grows the window so that each control placed in pnlPlaceHolder fits;
			// UpdateParameterSetControl sets Placetaker before each resize.
			m_resizeStrategy = new Project.GUI.FogResizeWindowToFitControlStrategy
			{
				Window = this,
				Placeholder = pnlPlaceHolder
			};
		}

		/// <summary>
		/// Read by PopulateTreeView, DetatchFromTreeView and ApplyChanges; when null the tree stays
		/// empty and detaching does nothing.
		/// </summary>
		public IFogParameterSets ParameterSets
		{
			get;
			set;
		}

		public IFogStructure Structure
		{
			get;
			set;
		}

		private FOG.Common.ApplicationContext Context { get; set; }

		public string SelectedElementName { get; set; }

		public string SelectedItemId { get; set; }

		#region GUI-Events and -other Methods

		protected override void OnLoad(EventArgs e)
		{
			try
			{
				base.OnLoad(e);
				
				// A null Structure throws here; the catch below only shows the message, so the
				// tree stays empty.
				AttachToProject(Structure.Extension);

				trvSettings.BeginUpdate();
				PopulateTreeView();
				trvSettings.EndUpdate();
				trvSettings.ExpandAll();
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		/// <summary>
		/// With an element name, selects the matching node and then optionally an item inside its
		/// control; with no name, falls back to the first node that holds a parameter set.
		/// </summary>
		public void UpdateSelection()
		{
			if (!string.IsNullOrEmpty(SelectedElementName))
			{
				SelectElementNode(SelectedElementName);
				if (!string.IsNullOrEmpty(SelectedItemId))
					SelectItemInCurrentNode(SelectedItemId);
			}
			else
			{
				SelectFirstElementNode();
			}
		}

		#endregion GUI-Events and -other Methods

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Clears any earlier cancel request before the base call raises FormClosing, so only
			// FormClosing subscribers can still keep the form open.
			e.Cancel = false;
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			try
			{
				// Runs before the save below, so the panel is already emptied and every set's
				// control disposed when ParameterSets.Save() runs.
				DetatchFromTreeView();

				if (DialogResult == DialogResult.OK)
					ApplyChanges();

				base.OnFormClosed(e);
				m_cancelOnProjectChangeMediator.Dispose();
				m_editModeOnlyButtonMediator.Dispose();

				if (!Modal && Context != null)
					Context.ActivateApplicationWindow();
			}
			catch (Exception ex)
			{
				// Context is assigned in AttachToProject; if the load failed before that, the
				// form shows the message instead.
				if (Context != null)
					Context.ShowUnknownErrorMessage(ex);
				else
					CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		/// <summary>
		/// Order matters: Context must exist before the edit-state check that enables or disables
		/// OK and Apply.
		/// </summary>
		private void AttachToProject(IBelnoTra extension)
		{
			m_cancelOnProjectChangeMediator.Initialialize(extension.ProjectRepository);

			m_editModeOnlyButtonMediator.Initialize(extension.Editor.EditorEvents);
			Context = new FOG.Common.ApplicationContext(extension.Application);
			m_editModeOnlyButtonMediator.SetEnabledState(
				Context.IsWorkspaceInEditState(extension.ProjectRepository.CurrentProject.Structure.Workspace));
		}

		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				if (disposing)
				{
					components?.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Relies on the selected node's control being the first child of pnlPlaceHolder, which
		/// SelectElementNode ensures through UpdateParameterSetControl.
		/// </summary>
		private void SelectItemInCurrentNode(string itemId)
		{
			if (trvSettings.SelectedNode == null)
				return;

			((IFogParameterControl) pnlPlaceHolder.Controls[0]).SelectItemById(itemId);
		}

		private void SelectElementNode(string elementName)
		{
			TreeNode node = GetElementNode(trvSettings.Nodes, elementName);
			if (node != null)
			{
				// Setting SelectedNode raises BeforeSelect, which already puts the control in
				// place; the call below then returns early because that control is already shown,
				// and only the help code is recomputed.
				trvSettings.SelectedNode = node;
				VisualizableParameterSet param = node.Tag as VisualizableParameterSet;

				UpdateParameterSetControl(param);
			}
		}

		/// <summary>
		/// Depth-first search: untagged nodes (categories) are searched recursively, tagged nodes
		/// are matched on ElementName, and the first match wins; the children of tagged nodes are
		/// not searched.
		/// </summary>
		private TreeNode GetElementNode(TreeNodeCollection nodeContainer, string elementName)
		{
			foreach (TreeNode node in nodeContainer)
			{
				VisualizableParameterSet param = node.Tag as VisualizableParameterSet;

				if (param == null)
				{
					var childNode = GetElementNode(node.Nodes, elementName);
					if (childNode != null)
						return childNode;
					continue;
				}

				if (param.ParameterSet.ElementName == elementName)
					return node;
			}
			return null;
		}

		private void SelectFirstElementNode()
		{
			TreeNode node = GetFirstNode(trvSettings.Nodes);
			if (node != null)
				trvSettings.SelectedNode = node;
		}

		private TreeNode GetFirstNode(TreeNodeCollection nodeContainer)
		{
			foreach (TreeNode node in nodeContainer)
			{
				VisualizableParameterSet param = node.Tag as VisualizableParameterSet;

				if (param == null)
				{
					var childNode = GetFirstNode(node.Nodes);
					if (childNode != null)
						return childNode;
					continue;
				}

				// Skips sets whose ElementName is null, so the first selectable node is the first
				// tagged node that has a name.
				if (param.ParameterSet.ElementName != null)
					return node;
			}
			return null;
		}

		private void OnTreeItemBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				var param = e.Node.Tag as VisualizableParameterSet;
				this.UpdateParameterSetControl(param);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}

		/// <summary>
		/// A null set empties the panel. Otherwise the control is created on demand, the dialog
		/// help code is taken from it (Unknown if it has none), and the panel is rebuilt only when
		/// a different control is to be shown.
		/// </summary>
		private void UpdateParameterSetControl(VisualizableParameterSet visualizableParameterSet)
		{
			if (visualizableParameterSet == null)
			{
				pnlPlaceHolder.SuspendLayout();
				pnlPlaceHolder.Controls.Clear();
				pnlPlaceHolder.ResumeLayout(false);
				pnlPlaceHolder.PerformLayout();
				return;
			}

			visualizableParameterSet.InitializeControlIfRequired();

			Control currentControl = visualizableParameterSet.Control.AsControl();
			if (currentControl == null)
				throw new InvalidOperationException("Representation control for parameters must exist");

			var helpControl = visualizableParameterSet.Control as IFogParameterControlHelpCode;
			DialogHelpCode = helpControl != null ? helpControl.HelpCode : FogHelpCodes.Unknown;

			if (pnlPlaceHolder.HasChildren && Equals(pnlPlaceHolder.Controls[0], currentControl))
				return;

			pnlPlaceHolder.SuspendLayout();
			pnlPlaceHolder.Controls.Clear();

			m_resizeStrategy.Placetaker = currentControl;
			// Resizing happens before the control is docked, while it still has its own size to
			// measure.
			m_resizeStrategy.ResizeToFitControl();

			currentControl.Dock = DockStyle.Fill;
			pnlPlaceHolder.Controls.Add(currentControl);

			currentControl.SetBounds(0, 0, currentControl.Width, currentControl.Height, BoundsSpecified.Location);

			pnlPlaceHolder.ResumeLayout(false);
			pnlPlaceHolder.PerformLayout();

			// Called only when a control has just been swapped in; FogParameterControl uses it to
			// disable itself when its set is null or unloaded.
			visualizableParameterSet.Control.OnActivated();
		}

		private void PopulateTreeView()
		{
			if (ParameterSets == null)
				return;

			foreach (var parameterSet in ParameterSets.Where(p => p.IsVisible))
			{
				// Sets with no category go under the root; for example, two sets with category "A"
				// share one root node keyed and labelled "A".
				TreeNodeCollection parentCollection = string.IsNullOrEmpty(parameterSet.Category)
					? trvSettings.Nodes
					: GetOrCreateCategoryNode(parameterSet.Category).Nodes;

				TreeNode node = parentCollection.Add(parameterSet.DisplayName);
				var visualizableParameterSet = new VisualizableParameterSet
				{
					ParameterSet = parameterSet,
					Control = parameterSet.CreateControl(),
					Structure = Structure
				};

				visualizableParameterSet.Control.ItemRenamed += ControlOnItemRenamed;

				node.Tag = visualizableParameterSet;
			}
		}

		/// <summary>
		/// Sends a rename from any set's control to every tagged node in the tree, including the
		/// sender, together with the sender's element name.
		/// </summary>
		private void ControlOnItemRenamed(object sender, RenameDatasetItemEventArgs e)
		{
			string elementName = ((IFogParameterControl) sender).ElementName;
			string oldName = e.OldName;
			string newName = e.NewName;

			foreach (TreeNode node in trvSettings.Nodes)
				ReloadParameterControlsOtherThan(node, elementName, oldName, newName);
		}

		private void ReloadParameterControlsOtherThan(
			TreeNode node,
			string elementName,
			string oldName,
			string newName)
		{
			var parameterSet = node.Tag as VisualizableParameterSet;
			if (parameterSet != null)
				parameterSet.OnOtherParameterRenamed(elementName, oldName, newName);

			foreach (TreeNode childNode in node.Nodes)
				ReloadParameterControlsOtherThan(childNode, elementName, oldName, newName);
		}

		/// <summary>
		/// Frees all parameter set controls of any external reference so that the form can be safely destroyed.
		/// </summary>
		private void DetatchFromTreeView()
		{
			if (ParameterSets == null)
				return;

			UpdateParameterSetControl(null);

			foreach (TreeNode node in trvSettings.Nodes)
				DisconnectNodesFromControls(node);
		}

		/// <summary>
		/// Clears Tag first, then disconnects and disposes the control and unsubscribes from
		/// ItemRenamed, recursing into child nodes.
		/// </summary>
		private void DisconnectNodesFromControls(TreeNode node)
		{
			var parameterSet = node.Tag as VisualizableParameterSet;
			node.Tag = null;

			if (parameterSet != null)
			{
				parameterSet.DisconnectControls();
				parameterSet.Control.AsControl().Dispose();
				parameterSet.Control.ItemRenamed -= ControlOnItemRenamed;
			}

			foreach (TreeNode childNode in node.Nodes)
				DisconnectNodesFromControls(childNode);
		}

		private TreeNode GetOrCreateCategoryNode(string categoryName)
		{
			TreeNodeCollection nodes = trvSettings.Nodes;
			// Looks only at root nodes, matching by key, which GetOrCreateCategoryNode sets to the
			// category name.
			if (nodes.ContainsKey(categoryName))
				return nodes[categoryName];

			return nodes.Add(categoryName, categoryName);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			try
			{
				ApplyChanges();
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void ApplyChanges()
		{
			try
			{
				// Shows the wait cursor only while Save runs.
				using (new WaitCursorHelper().Start(false))
				{
					ParameterSets.Save();
				}
			}
			catch (Exception ex)
			{
				// Once the form is disposed, for example when called from OnFormClosed, the error
				// is reported through Context instead of the form.
				if (!IsDisposed)
					CommonUtils.ShowUnknownErrorMessage(this, ex);
				else
					Context.ShowUnknownErrorMessage(ex);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Only for a modeless dialog: Escape follows the same path as clicking Cancel, and the
			// key is then marked handled.
			if (!e.Handled && !Modal && e.KeyCode == Keys.Escape)
			{
				btnCancel.PerformClick();
				e.Handled = true;
			}
		}

		private IContainer components;
		private Button btnHelp;
		private TreeView trvSettings;
		private Panel pnlPlaceHolder;
		private Label lblBevel;
		private Button btnOK;
		private Button btnCancel;
		private Button btnApply;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FogMultipleParameterSetsDialog));
			this.btnHelp = new Button();
			this.trvSettings = new TreeView();
			this.pnlPlaceHolder = new Panel();
			this.lblBevel = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnApply = new Button();
			this.SuspendLayout();
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.CausesValidation = false;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			// 
			// trvSettings
			// 
			resources.ApplyResources(this.trvSettings, "trvSettings");
			this.trvSettings.HideSelection = false;
			this.trvSettings.Name = "trvSettings";
			// 
			// pnlPlaceHolder
			// 
			resources.ApplyResources(this.pnlPlaceHolder, "pnlPlaceHolder");
			this.pnlPlaceHolder.Name = "pnlPlaceHolder";
			// 
			// lblBevel
			// 
			resources.ApplyResources(this.lblBevel, "lblBevel");
			this.lblBevel.BorderStyle = BorderStyle.Fixed3D;
			this.lblBevel.Name = "lblBevel";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			// 
			// FogMultipleParameterSetsDialog
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.trvSettings);
			this.Controls.Add(this.pnlPlaceHolder);
			this.Controls.Add(this.lblBevel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Name = "FogMultipleParameterSetsDialog";
			this.SizeGripStyle = SizeGripStyle.Show;
			this.ResumeLayout(false);
		}
	}
}
