using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project.GUI;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
	partial class He7ParametersDialog : StandardApplicationDialog
	{
		#region Fields

		private readonly CancelOnProjectChangedMediator m_cancelOnProjectChangeMediator = new CancelOnProjectChangedMediator();

		/// <summary>
		/// This mediator will allow us to control the state of the OK and Apply buttons and set them enabled for edit state.
		/// </summary>
		private readonly EditModeOnlyControlsMediator m_editModeOnlyButtonMediator = new EditModeOnlyControlsMediator();

		private readonly FogResizeWindowToFitControlStrategy m_resizeStrategy;

		#endregion

		/// <summary>
		/// The OK and Apply buttons are added to the edit-mode mediator here, but their enabled
		/// state is set only once AttachToProject runs in OnLoad.
		/// </summary>
		public He7ParametersDialog()
		{
			InitializeComponent();
			trvSettings.BeforeSelect += OnTreeItemBeforeSelect;
			DialogHelpCode = FogHelpCodes.Unknown;
			m_cancelOnProjectChangeMediator.CancelButton = btnCancel;

			m_editModeOnlyButtonMediator.AddButton( btnOK );
			m_editModeOnlyButtonMediator.AddButton( btnApply );

			m_resizeStrategy = new FogResizeWindowToFitControlStrategy
			{
				Window = this,
				Placeholder = pnlPlaceHolder
			};
		}

		/// <summary>
		/// Pairs a parameter set with the control that edits it; an instance is stored as the Tag
		/// of each leaf node.
		/// </summary>
		private class VisualizableParameterSet
		{
			/// <summary>
			/// Gets or sets the parameter set.
			/// </summary>
			/// <value>
			/// The parameter set.
			/// </value>
			public IFogParameterSet ParameterSet { get; set; }

			/// <summary>
			/// Gets or sets the control.
			/// </summary>
			/// <value>
			/// The control.
			/// </value>
			public IFogParameterControl Control { get; set; }

			public void InitializeControlIfRequired()
			{
				if( Control.IsInitialized )
					return;

				Control.Initialize( ParameterSet );
			}
		}

		/// <summary>
		/// Gets or sets parameters manager.
		/// </summary>
		/// <value>The parameters manager.</value>
		public IFogParameterSets ParameterSets { get; set; }

		/// <summary>
		/// Gets or sets the extension.
		/// </summary>
		/// <value>
		/// The extension.
		/// </value>
		public IBelnoTra Extension { get; set; }

		/// <summary>
		/// Gets the context.
		/// </summary>
		/// <value>
		/// The context.
		/// </value>
		private ApplicationContext Context { get; set; }

		/// <summary>
		/// Gets or sets name of the selected parameter set.
		/// </summary>
		/// <value>Name of the selected element.</value>
		public string SelectedElementName { get; set; }
		
		/// <summary>
		/// Gets or sets the id of the selected item in parameter set.
		/// </summary>
		/// <value>
		/// The selected item id.
		/// </value>
		public string SelectedItemId { get; set; }

		#region Overrides of Form

		protected override void OnLoad( EventArgs e )
		{
			try
			{
				base.OnLoad( e );

				AttachToProject( Extension );
				trvSettings.BeginUpdate();
				PopulateTreeView();
				trvSettings.EndUpdate();
				trvSettings.ExpandAll();

				// An item id is only used once an element name is given and its node has been
				// selected.
				if( !String.IsNullOrEmpty( SelectedElementName ) )
				{
					SelectElementNode( SelectedElementName );
					if( !String.IsNullOrEmpty( SelectedItemId ) )
					{
						SelectItemInCurrentNode( SelectedItemId );
					}
				}
			}
			catch( Exception exception )
			{
				CommonUtils.ShowErrorMessage( this, exception.ToString() );
			}
		}

		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			try
			{
				base.OnFormClosed( e );
				m_cancelOnProjectChangeMediator.Dispose();
				m_editModeOnlyButtonMediator.Dispose();
				// A modeless dialog gives focus back to the application window once it closes.
				if( !Modal )
				{
					Context.ActivateApplicationWindow();
				}
			}
			catch( Exception exception )
			{
				Context.ShowErrorMessage( exception.ToString() );
			}
		}

		#endregion

		/// <summary>
		/// Attaches to project ( to handle cancel on project changed ).
		/// </summary>
		/// <param name="extension">The extension.</param>
		private void AttachToProject( IBelnoTra extension )
		{
			// Cancel is wired to project changes, and OK and Apply are enabled only while the
			// project's workspace is in an edit session.
			m_cancelOnProjectChangeMediator.Initialialize( extension.ProjectRepository );
			m_editModeOnlyButtonMediator.Initialize( extension.Editor.EditorEvents );
			Context = new ApplicationContext( extension.Application );
			m_editModeOnlyButtonMediator.SetEnabledState( Context.IsWorkspaceInEditState( extension.ProjectRepository.CurrentProject.Structure.Workspace ) );
		}

		/// <summary>
		/// Selects the item with the given id in the control of the current node.
		/// </summary>
		/// <param name="itemId">The item id.</param>
		private void SelectItemInCurrentNode( string itemId )
		{
			if( trvSettings.SelectedNode == null )
			{
				return;
			}

			// This relies on the control for the selected node already being in the panel, which
			// BeforeSelect has done in SelectElementNode.
			IFogParameterControl control = pnlPlaceHolder.Controls[ 0 ] as IFogParameterControl;
			// ReSharper disable PossibleNullReferenceException
			control.SelectItemById( itemId );
			// ReSharper restore PossibleNullReferenceException
		}

		private void SelectElementNode( string elementName )
		{
			TreeNode node = GetElementNode( trvSettings.Nodes, elementName );
			if( node != null )
			{
				trvSettings.SelectedNode = node;
			}
		}

		/// <summary>
		/// Gets the element node.
		/// </summary>
		/// <param name="nodeContainer">The node collection.</param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns>Found node.</returns>
		private TreeNode GetElementNode( TreeNodeCollection nodeContainer, string elementName )
		{
			foreach( TreeNode node in nodeContainer )
			{
				// A node without a parameter set is a category, so its children are searched; the
				// first match found in depth order is returned.
				VisualizableParameterSet paramSet = node.Tag as VisualizableParameterSet;
				if( paramSet == null )
				{
					TreeNode foundNode = GetElementNode( node.Nodes, elementName );
					if( foundNode == null )
					{
						continue;
					}
					return foundNode;
				}

				if( paramSet.ParameterSet.ElementName == elementName )
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Called when item is selected in treeview
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="TreeViewCancelEventArgs"/> instance containing the event data.</param>
		private void OnTreeItemBeforeSelect( object sender, TreeViewCancelEventArgs e )
		{
			VisualizableParameterSet paramSet = e.Node.Tag as VisualizableParameterSet;
			if( paramSet == null )
			{
				// Category nodes carry no parameter set, so selecting one leaves the panel empty.
				pnlPlaceHolder.SuspendLayout();
				pnlPlaceHolder.Controls.Clear();
				pnlPlaceHolder.ResumeLayout( false );
				pnlPlaceHolder.PerformLayout();
				return;
			}

			// Controls are made in PopulateTreeView but only initialized the first time their node
			// is selected.
			paramSet.InitializeControlIfRequired();
			Control visualControl = paramSet.Control.AsControl();

			if( visualControl == null )
			{
				throw new InvalidOperationException( @"Representation control for parameters must exist" );
			}

			// The same control is already shown, so it is not removed and re-added, and
			// OnActivated is not raised again.
			if( pnlPlaceHolder.HasChildren && Equals( pnlPlaceHolder.Controls[ 0 ], visualControl ) )
			{
				return;
			}

			pnlPlaceHolder.SuspendLayout();
			pnlPlaceHolder.Controls.Clear();
			// The window is resized to fit the new control before the control is added to the
			// panel.
			m_resizeStrategy.Placetaker = visualControl;
			m_resizeStrategy.ResizeToFitControl();

			visualControl.Dock = DockStyle.Fill;
			if( visualControl != null )
			{
				pnlPlaceHolder.Controls.Add( visualControl );
				visualControl.SetBounds( 0, 0, visualControl.Width, visualControl.Height, BoundsSpecified.Location );
			}
			pnlPlaceHolder.ResumeLayout( false );
			pnlPlaceHolder.PerformLayout();

			paramSet.Control.OnActivated();
		}

		/// <summary>
		/// Populates the tree view.
		/// </summary>
		private void PopulateTreeView()
		{
			// With no parameter sets the tree stays empty.
			if( ParameterSets == null )
				return;

			foreach( IFogParameterSet parameterSet in ParameterSets )
			{
				TreeNodeCollection parent;
				// Sets with a null or empty Category go straight under the root.
				if( !String.IsNullOrEmpty( parameterSet.Category ) )
				{
					parent = GetOrCreateCategoryNode( parameterSet.Category ).Nodes;
				}
				else
				{
					parent = trvSettings.Nodes;
				}

				TreeNode parameterNode = parent.Add( parameterSet.DisplayName );
				parameterNode.Tag = new VisualizableParameterSet
				{
					ParameterSet = parameterSet,
					Control = parameterSet.CreateControl()
				};
			}
		}

		/// <summary>
		/// Tries to find existing category node in tree else creates one
		/// </summary>
		/// <param name="categoryName">Name of the category.</param>
		/// <returns>Category node</returns>
		private TreeNode GetOrCreateCategoryNode( string categoryName )
		{
			TreeNodeCollection nodes = trvSettings.Nodes;
			// Category nodes are keyed by their name, so sets with the same Category share a
			// single top-level node.
			if( nodes.ContainsKey( categoryName ) )
			{
				return nodes[ categoryName ];
			}

			TreeNode categoryNode = nodes.Add( categoryName, categoryName );
			return categoryNode;
		}

		#region Button Handlers

		private void btnOK_Click( object sender, EventArgs e )
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			// OK and Cancel both end here, so the set is saved only when DialogResult is OK; any
			// other close, including the window's own close box or Escape, aborts the pending
			// edits.
			base.OnFormClosing( e );

			if( DialogResult == DialogResult.OK )
			{
				ApplyChanges();
			}
			else
			{
				AbortChanges();
			}
		}

		private void btnApply_Click( object sender, EventArgs e )
		{
			ApplyChanges();
		}

		private void btnHelp_Click( object sender, EventArgs e )
		{
			ShowHelp();
		}

		private void ApplyChanges()
		{
			try
			{
				// Save and Abort errors are shown to the user rather than thrown, so the form
				// still closes.
				ParameterSets.Save();
			}
			catch( Exception exception )
			{
				CommonUtils.ShowErrorMessage( this, exception.ToString() );
			}
		}

		private void AbortChanges()
		{
			try
			{
				ParameterSets.Abort();
			}
			catch( Exception exception )
			{
				CommonUtils.ShowErrorMessage( this, exception.ToString() );
			}
		}

		#endregion

		/// <summary>
		/// Handles the key down event of the dialog.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			// In a modal dialog AcceptButton and CancelButton already handle Return and Escape, so
			// the keys are mapped to the buttons here only when shown modeless.
			if( e.Handled || Modal )
				return;

			if( e.KeyCode == Keys.Escape )
			{
				btnCancel.PerformClick();
				e.Handled = true;
			}
			else if( e.KeyCode == Keys.Return )
			{
				btnOK.PerformClick();
				e.Handled = true;
			}
		}
	}
}
