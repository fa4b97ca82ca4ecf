/*
 * Searches the current project's pipe or manhole feature class for features whose ID contains the
 * typed text, lists the hits and lets the user select, deselect or zoom to the chosen ones on the
 * map. A Find builds a LIKE where clause, fills the sorted list with ListItem entries and stores
 * the searched element in m_currentElement, which the three toolbar actions then use. SelectedOids
 * feeds the object IDs of the chosen list rows to those actions. The dialog subscribes to project
 * changes when constructed, closes itself when the project changes and unsubscribes in
 * OnFormClosed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project
{
	public partial class FOGFindStructureDialog : StandardApplicationDialog
	{
		/// <summary>
		/// WndProc watches for WM_PARENTNOTIFY whose WParam is WM_LBUTTONDOWN, which the form
		/// receives when a left click lands in one of its child windows.
		/// </summary>
		private const int WM_PARENTNOTIFY = 0x0210;
		private const int WM_LBUTTONDOWN = 0x0201;

		private IBelnoTra m_extension;
		private readonly ApplicationContext m_appContext;
		/// <summary>
		/// Set in OnLoad and on each Find; changing the combo box without pressing Find leaves the
		/// toolbar actions working on the previously searched element.
		/// </summary>
		private IFogElement m_currentElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="FOGFindStructureDialog"/> class.
		/// </summary>
		public FOGFindStructureDialog(IBelnoTra extension)
		{
			m_extension = extension;

			InitializeComponent();

			// Removed again in OnFormClosed; the repository holds a reference to this handler
			// until then.
			m_extension.ProjectRepository.OnCurrentProjectChanged += this.ProjectRepository_OnCurrentProjectChanged;

			this.Text = Resources.CAPTION_FIND_STRUCTURE_DIALOG;

			// Used for map selection, zooming and reactivating the application window when the
			// dialog closes.
			m_appContext = new ApplicationContext(m_extension.Application);

			DialogHelpCode = FogHelpCodes.FindPipeManholeDialog;
		}

		protected IFogElement SelectedElement
		{
			get
			{
				// The combo items are the object groups bound in OnLoad; the group name looks up
				// the matching element in the current project's structure, giving null when
				// nothing is selected.
				var selObjGr = m_cbItemToSearchFor.SelectedItem as IFogObjectGroup;
				return selObjGr != null
					? m_extension.ProjectRepository.CurrentProject.Structure[selObjGr.GroupName]
					: null;
			}
		}

		private IEnumerable<int> SelectedOids
		{
			get
			{
				// Lazily yields, so each enumeration reflects the list selection at that moment.
				foreach (ListItem listItem in m_lstResult.SelectedItems)
				{
					yield return listItem.OID;
				}
			}
		}

		private void ProjectRepository_OnCurrentProjectChanged()
		{
			// Close down when the current project changes.
			Close();
		}

		private void m_btnFind_Click(object sender, EventArgs e)
		{
			// Empty text shows an error and leaves the list as it was; the status line below is
			// still recomputed from whatever the list holds.
			if (m_txtID.TextLength == 0)
			{
				CommonUtils.ShowErrorMessage(this, Resources.ERROR_TYPE_ANY_ID);
			}
			else
			{
				m_lstResult.Items.Clear();
				// Clearing the list removes any selection, so the actions stay disabled until
				// SelectedIndexChanged turns them back on.
				SetToolstripButtonEnabledState(false);

				m_currentElement = SelectedElement;

				FindFeatures(m_currentElement);
			}

			// For example, three hits format the found-template with 3.
			lblStatus.Text = m_lstResult.Items.Count == 0
				? Resources.NO_FEATURES_FOUND
				: string.Format(Resources.N_FEATURES_FOUND_TEMPLATE, m_lstResult.Items.Count);
		}

		private void m_tsbSelect_Click(object sender, EventArgs e)
		{
			SelectFeatures(m_currentElement);
		}

		private void m_tsbDeselect_Click(object sender, EventArgs e)
		{
			DeselectFeatures(m_currentElement);
		}

		private void m_tsbZoomTo_Click(object sender, EventArgs e)
		{
			ZoomToFeatures(m_currentElement);
		}

		private void m_lstResult_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetToolstripButtonEnabledState(m_lstResult.SelectedItems.Count > 0);
		}

		private void SetToolstripButtonEnabledState(bool enabled)
		{
			m_tsbSelect.Enabled =
				m_tsbDeselect.Enabled =
				m_tsbZoomTo.Enabled = enabled;
		}

		private void m_txtID_TextChanged(object sender, EventArgs e)
		{
			m_btnFind.Enabled = m_txtID.TextLength > 0;
		}

		private void m_txtID_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Handled) return;

			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				m_btnFind.PerformClick();
			}
		}

		private void m_lstResult_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Handled) return;

			// KeyData matches the exact combination, so Ctrl+Shift+S does not count, while the
			// KeyCode checks ignore modifiers.
			if (e.KeyData == (Keys.S | Keys.Control) ||
				e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				m_tsbSelect.PerformClick();
			}
			else if (e.KeyData == (Keys.U | Keys.Control) ||
				e.KeyCode == Keys.Delete)
			{
				e.Handled = true;
				m_tsbDeselect.PerformClick();
			}
			else if (e.KeyData == (Keys.Z | Keys.Control) ||
				e.KeyCode == Keys.Space)
			{
				e.Handled = true;
				m_tsbZoomTo.PerformClick();
			}
			else if (e.KeyData == (Keys.A | Keys.Control))
			{
				e.Handled = true;

				// Each SetSelected raises SelectedIndexChanged; BeginUpdate only holds back
				// repainting while every row is selected.
				m_lstResult.BeginUpdate();
				for (int i = 0; i < m_lstResult.Items.Count; i++)
				{
					m_lstResult.SetSelected(i, true);
				}
				m_lstResult.EndUpdate();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		/// <summary>
		/// Raises the <see cref="E:Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			IFogProject project = m_extension.ProjectRepository.CurrentProject;

			var itemsToSearchFor = new[]
			{
				project.Structure[StructureConstants.Pipes.ELEMENT_NAME].FogObjectGroup,
				project.Structure[StructureConstants.Manholes.ELEMENT_NAME].FogObjectGroup,
			};
			m_cbItemToSearchFor.DataSource = itemsToSearchFor;
			m_cbItemToSearchFor.DisplayMember = "TabTitle";

			m_currentElement = SelectedElement;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

			// Clearing m_extension afterwards makes a repeated close skip the unsubscribe.
			if (m_extension != null)
			{
				m_extension.ProjectRepository.OnCurrentProjectChanged -= this.ProjectRepository_OnCurrentProjectChanged;
			}
			m_extension = null;

			// Hands focus back to the application's main window.
			m_appContext.ActivateApplicationWindow();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Handled) return;

			// Escape is routed through the cancel button so it goes through the same path as
			// clicking Cancel.
			if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				btnCancel.PerformClick();
			}
		}

		protected override void WndProc(ref Message m)
		{
			// Handle the parent notification of a left click so that you can click on the toolbar
			// button without having to have the toolbar in focus.
			switch (m.Msg)
			{
				case WM_PARENTNOTIFY:
					switch (m.WParam.ToInt32())
					{
						case WM_LBUTTONDOWN:
							IntPtr handle = Handle;
							// Only acts while this dialog is not the foreground window. LParam
							// carries the click point in form client coordinates, which is
							// converted to screen and then toolbar coordinates; a hit on a toolbar
							// item activates the form so that click takes effect. The message
							// still goes to base.WndProc.
							if (handle.ToInt32() != CommonUtils.GetForegroundWindow().ToInt32())
							{
								var p = toolStripControls.PointToClient(PointToScreen(new System.Drawing.Point(m.LParam.ToInt32())));
								var item = toolStripControls.GetItemAt(p);
								if (item != null)
								{
									Activate();
								}
							}
							break;
					}
					break;
			}

			base.WndProc(ref m);
		}

		#region Find, Select, Zoom

		private sealed class ListItem
		{
			public ListItem(int oid, string id)
			{
				OID = oid;
				ID = id;
			}

			public int OID { get; private set; }

			public string ID { get; private set; }

			public override string ToString()
			{
				// For example, ID "P-12" with OID 7 gives "P-12 (7)"; the list sorts on this text.
				return string.Format("{0} ({1})", ID, OID);
			}
		}

		private void FindFeatures(IFogElement fogElement)
		{
			if (fogElement == null)
			{
				return;
			}

			// The workspace supplies the database-specific wildcard character and upper-case
			// function name.
			ISQLSyntax sqlSyntax = (ISQLSyntax)fogElement.Workspace;
			string where;
			string wildcard = sqlSyntax.GetSpecialCharacter(esriSQLSpecialCharacters.esriSQL_WildcardManyMatch);
			// Doubling single quotes keeps the text inside the SQL string literal, so O'Neil
			// becomes O''Neil.
			string searchText = m_txtID.Text.Replace("'", "''");
			// With Match Case the field is compared as is; otherwise both the field, through the
			// upper-case SQL function, and the text are upper-cased, so "abc" matches "XABCY".
			if (m_chkMatchCase.Checked)
			{
				where = string.Format(
					"{0} LIKE '{1}{2}{1}'",
					fogElement.Fields.IDField.ESRIName,
					wildcard,
					searchText);
			}
			else
			{
				where = string.Format(
					"{0}({1}) LIKE '{2}{3}{2}'",
					sqlSyntax.GetFunctionName(esriSQLFunctionName.esriSQL_UCASE),
					fogElement.Fields.IDField.ESRIName,
					wildcard,
					searchText.ToUpper()
					);
			}
			IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
					FOGCursor.MakeFieldsList(
						fogElement,
						true, false,
						fogElement.Fields.IDFieldName),
					where);

			// Search.
			using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureClass, queryFilter, true))
			{
				int idFieldIndex = fogElement.Fields.IDField.ESRIIndex;

				// EndUpdate sits in finally so the list repaints even if reading a row throws.
				m_lstResult.BeginUpdate();
				try
				{
					foreach (IRow row in searchCursor.Rows)
					{
						// The ID field value is cast to string, so a non-string value throws here.
						m_lstResult.Items.Add(
							new ListItem(
								row.OID,
								(string)GdbUtils.GetRowValue(row, idFieldIndex)));
					}
				}
				finally
				{
					m_lstResult.EndUpdate();
				}
			}

			// Released only after the cursor's using block has disposed the cursor.
			CommonUtils.ReleaseComObject(queryFilter);
		}

		private void SelectFeatures(IFogElement fogElement)
		{
			IFeatureLayer featLayer = fogElement.ESRIFeatureLayer;
			if (!featLayer.Selectable)
			{
				CommonUtils.ShowWarningMessage(
					this,
					string.Format(Resources.ERROR_FEATURE_LAYER_IS_NOT_SELECTABLE_TEMPLATE, featLayer.Name));
				return;
			}

			// The OIDs are joined for the IN clause; with no rows chosen the string is empty and
			// nothing is selected.
			string oidsStr = FOGCursor.CreateCommaSeparatedList(SelectedOids);

			if (!string.IsNullOrEmpty(oidsStr))
			{
				IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
					string.Empty,
					string.Format("{0} IN ({1})", fogElement.Fields.LayerOIDFieldName, oidsStr));

				// The application's current combination method is used, so the result merges with
				// the existing selection the same way the application's own selection tools do.
				esriSelectionResultEnum selectionResult = ((IMxApplication) m_extension.Application).SelectionEnvironment.CombinationMethod;

				m_appContext.DefaultMapContext.SelectFeatures(
					fogElement.ESRIFeatureLayer,
					queryFilter,
					selectionResult,
					false);
				// Redraws only the selection phase.
				fogElement.Refresh(esriViewDrawPhase.esriViewGeoSelection);

				CommonUtils.ReleaseComObject(queryFilter);
			}
		}

		private void DeselectFeatures(IFogElement fogElement)
		{
			IFeatureLayer featLayer = fogElement.ESRIFeatureLayer;
			if (!featLayer.Selectable)
			{
				CommonUtils.ShowWarningMessage(
					this,
					string.Format(Resources.ERROR_FEATURE_LAYER_IS_NOT_SELECTABLE_TEMPLATE, featLayer.Name));
				return;
			}

			m_appContext.DefaultMapContext.DeselectFeatures(fogElement.ESRIFeatureLayer, SelectedOids);
			fogElement.Refresh(esriViewDrawPhase.esriViewGeoSelection);
		}

		private void ZoomToFeatures(IFogElement fogElement)
		{
			IFeatureClass esriFeatureClass = fogElement.ESRIFeatureClass;
			IEnvelope zoomToEnvelope = null;
			// GetFeatures needs an array of OIDs.
			int[] oids = SelectedOids.ToArray();
			using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(esriFeatureClass.GetFeatures(oids, true)))
			{
				foreach (IFeature feature in fogCursor.Features)
				{
					// The first envelope seeds the extent; Union then grows that same envelope in
					// place with each later feature.
					if (zoomToEnvelope == null)
					{
						zoomToEnvelope = feature.Shape.Envelope;
					}
					else
					{
						zoomToEnvelope.Union(feature.Shape.Envelope);
					}
				}
			}

			// With no features found, the envelope stays null and no zoom happens.
			if (!GeometryUtils.IsNullOrEmpty(zoomToEnvelope))
			{
				// Expand the envelope to make the selected features be a smaller part of the screen.
				if (zoomToEnvelope.Height == 0 || zoomToEnvelope.Width == 0)
				{
					// A single point or a straight horizontal or vertical line gives zero height
					// or width. The envelope grows by 50 m converted to the layer's units: decimal
					// degrees for geographic systems, meters for projected ones, and unknown units
					// otherwise.
					ISpatialReference spatRef = fogElement.ESRISpatialReference;
					esriUnits unit = esriUnits.esriUnknownUnits;
					if (spatRef is IGeographicCoordinateSystem)
					{
						unit = esriUnits.esriDecimalDegrees;
					}
					else if (spatRef is IProjectedCoordinateSystem)
					{
						unit = esriUnits.esriMeters;
					}
					const double distanceInMeter = 50.0;
					double tol = CommonUtils.ConvertUnit(distanceInMeter, esriUnits.esriMeters, unit);
					zoomToEnvelope.Expand(tol, tol, false);
				}

				// The envelope is projected into the focus map's spatial reference before the map
				// extent is set.
				m_appContext.DefaultMapContext.SetMapExtent(GeometryUtils.Project(zoomToEnvelope, m_appContext.FocusMap), 20);
				m_appContext.DefaultMapContext.Refresh();
			}
		}

		#endregion
	}
}
