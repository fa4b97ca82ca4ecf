/*
 * Selects on the map the changed features of one model element whose chosen attribute changed. The
 * element list is built from the supported element keys. Picking an element reads the changes
 * table of the comparison workspace to list the attributes changed for that element's table. OK
 * reads that table again for the names recorded with the chosen attribute, selects those features
 * in the layer showing "<table>_changed" inside the comparison group layer, and refreshes the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.UI;
using FOG.Interfaces;
using FOG.Project.GUI;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.HystemExtran7.ModelComparison
{
	public partial class FrmSelectByChangedAttribute : StandardApplicationDialog
	{
		#region Fields

		/// <summary>
		/// Used only to reach the application document, so the active view can be refreshed after
		/// selecting.
		/// </summary>
		private readonly IFogStructure m_structure;

		/// <summary>
		/// Opened once in the constructor. Its rows hold the table name in Tabellenname, the
		/// changed attribute in Attribut and the feature name in Name, and both queries read it.
		/// </summary>
		private readonly ITable m_changesTable;

		private readonly ICompositeLayer m_comparisonGroupLayer;

		private readonly IWorkspace m_comparisonWorkspace;

		#endregion Fields

		#region Constructors and Destructors

		/// <summary>
		/// The fields stay unset here, so only the other constructor gives a dialog with data to
		/// work on.
		/// </summary>
		public FrmSelectByChangedAttribute()
		{
			this.InitializeComponent();
		}

		public FrmSelectByChangedAttribute(IFogStructure structure, IWorkspace comparisonWorkspace, ICompositeLayer comparisonGroupLayer, string[] supportedElements)
			: this()
		{
			this.m_structure = structure;
			this.m_comparisonWorkspace = comparisonWorkspace;
			this.m_comparisonGroupLayer = comparisonGroupLayer;

			this.m_changesTable = GdbUtils.OpenDatasetFromWorkspaceAsTable(comparisonWorkspace, "Aenderungen");

			// Fülle die Element-Auswahl
			List<UiHelper<IFogElement>> vals = new List<UiHelper<IFogElement>>();
			// Each key is looked up in the structure, and the list keeps the order of
			// supportedElements.
			foreach (var name in supportedElements)
			{
				var el = structure[name];
				vals.Add(new UiHelper<IFogElement> { Name = el.DisplayName, Value = el });
			}

			// Binding the list selects its first item, which normally raises SelectedIndexChanged
			// and so fills the attribute list straight away.
			this.cmbElement.DataSource = vals;
			this.cmbElement.ValueMember = "Value";
			this.cmbElement.DisplayMember = "Name";
		}

		#endregion Constructors and Destructors

		#region Event Handling

		private void cmbElement_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The wait cursor covers the table query, and any error is shown in a message
				// instead of reaching the host application.
				using (new WaitCursorHelper().Start(false))
				{
					this.UpdateAttributesCombo();
				}
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		private void UpdateAttributesCombo()
		{
			var element = this.SelectedElement;
			// With no element selected, the attribute list is left as it was.
			if (element == null)
			{
				return;
			}

			var origTableName = element.DBName;

			string q = FogQueryConstructor.FieldEquals("Tabellenname", origTableName);
			var qf = GdbUtils.CreateQueryFilter(string.Empty, q);

			HashSet<string> changedAttributes = new HashSet<string>();

			int fldAttribut = this.m_changesTable.FindField("Attribut");

			using (var searchCursor = FOGCursor.MakeSearchCursor(this.m_changesTable, qf, true))
			{
				foreach (IRow row in searchCursor.Rows)
				{
					string attribute = (string)row.Value[fldAttribut];

					// Collects distinct names, so an attribute named in many rows appears once.
					// The combo follows the set's enumeration order and is not sorted.
					if (!changedAttributes.Contains(attribute))
					{
						changedAttributes.Add(attribute);
					}
				}
			}

			List<UiHelper<string>> vals = new List<UiHelper<string>>();
			foreach (var attribut in changedAttributes)
			{
				vals.Add(new UiHelper<string> { Name = attribut, Value = attribut });
			}

			// Replacing the data source drops earlier choices, and an element without changes
			// leaves the list empty.
			this.cmbAttributeName.DataSource = vals;
			this.cmbAttributeName.ValueMember = "Value";
			this.cmbAttributeName.DisplayMember = "Name";
		}

		#endregion Event Handling

		#region Methods

		private void CreateSelection()
		{
			// btnOK_Click catches this exception and shows it as an info message, so the dialog
			// stays open.
			if (this.SelectedAttribute == null)
			{
				throw new FogValidationException("Keine Auswahl möglich");
			}

			var origTableName = this.SelectedElement.DBName;

			string q = FogQueryConstructor.FieldEquals("Tabellenname", origTableName);
			string q2 = FogQueryConstructor.FieldEquals("Attribut", this.SelectedAttribute);

			// For table T and attribute A, only rows with Tabellenname T and Attribut A match.
			q = FogQueryConstructor.And(q, q2);

			var qf = GdbUtils.CreateQueryFilter(string.Empty, q);
			HashSet<string> selectedNames = new HashSet<string>();

			int fldName = this.m_changesTable.FindField("Name");

			using (var searchCursor = FOGCursor.MakeSearchCursor(this.m_changesTable, qf, true))
			{
				foreach (IRow row in searchCursor.Rows)
				{
					string name = (string)row.Value[fldName];
					selectedNames.Add(name);
				}
			}

			// Änderung im Vergleichsworkspace
			string newChangedFcName = origTableName + "_changed";
			// For element table T this opens feature class T_changed.
			var fcChange = GdbUtils.OpenFeatureClassFromWorkspace(this.m_comparisonWorkspace, newChangedFcName);

			// Finde den Layer im Vergleichs-Gruppenlayer
			var layerChange = FeatureLayerFinder.FindLayerForFeatureClass(this.m_comparisonGroupLayer, fcChange);

			// With no names, the query on object IDs below zero matches nothing, so the new
			// selection below clears the layer's earlier selection.
			string selectionQuery = selectedNames.Any()
				? FogQueryConstructor.IdFieldInList("Name", selectedNames)
				: fcChange.OIDFieldName + " < 0";

			var selectFilter = GdbUtils.CreateQueryFilter(string.Empty, selectionQuery);

			// The "new" result type replaces the layer's current selection instead of adding to
			// it.
			CartoUtils.SelectFeatures(layerChange, selectFilter, esriSelectionResultEnum.esriSelectionResultNew, false);

			IMxDocument mxd = (IMxDocument)this.m_structure.Application.Document;
			mxd.ActiveView.Refresh();
		}

		#endregion Methods

		#region Properties

		private IFogElement SelectedElement
		{
			get
			{
				return (this.cmbElement.SelectedItem as UiHelper<IFogElement>)?.Value;
			}
		}

		private string SelectedAttribute
		{
			get
			{
				return (this.cmbAttributeName.SelectedItem as UiHelper<string>)?.Value;
			}
		}

		#endregion Properties

		#region Dispose, Protected

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Dispose, Protected

		private void button1_Click(object sender, EventArgs e)
		{
			// Closes without changing any selection.
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog closes only once the selection succeeded, so a failure leaves it open
				// for another choice.
				this.CreateSelection();
				this.Close();
			}
			catch (FogValidationException ex)
			{
				CommonUtils.ShowInfoMessage(this, ex.Message);
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}
	}
}
