/*
 * Shows assigned area figures per connection point in a details list, grouped by sewer type, with
 * column-click sorting, select/unselect/invert actions from the context menu, and an optional zoom
 * callback. The caller calls PopulateList to fill the rows and sets ZoomToSelectedFeature before
 * the form loads, because OnLoad decides whether the zoom menu item is shown. OnLoad installs the
 * column sorter, and every selection change refreshes the status count and the menu item states
 * through one shared helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment
{
	/// <summary>
	/// Form to display assigned area parameters of connection points.
	/// </summary>
	internal partial class ConnectionPointAssignedAreaForm : StandardApplicationDialog
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ConnectionPointAssignedAreaForm()
		{
			InitializeComponent();
			DialogHelpCode = FogHelpCodes.AssignedAreaSummaryForConnectionPointDialog;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Populates the list controls with the the given data.
		/// </summary>
		public void PopulateList(List<He7ConnectionPointAssignedItemDetector.SiteAreaParameters> connectionPointStatistics)
		{
			// Clearing first and then refreshing makes the status label read 0 and disables the
			// selection menu items while the list is empty.
			ltvConnectionPointAreas.Items.Clear();
			RefreshSelectionDependantControls();

			try
			{
				// BeginUpdate is paired with EndUpdate in finally, so drawing resumes even if
				// filling the list throws, for example when GroupBy gets a null list.
				ltvConnectionPointAreas.BeginUpdate();

				// GroupBy keeps the order in which each sewer type first appears, so group headers
				// follow the input order rather than the enum order.
				foreach (IGrouping<HeSewerType, He7ConnectionPointAssignedItemDetector.SiteAreaParameters> connectionPointGroupedBySewerType in connectionPointStatistics.GroupBy(statistics => statistics.SewerType))
				{
					var sewerType = connectionPointGroupedBySewerType.Key;
					string sewerTypeName = string.Empty;
					switch (sewerType)
					{
						case HeSewerType.Combined:
							sewerTypeName = Resources.SEWER_TYPE_COMBINED;
							break;
						case HeSewerType.Storm:
							sewerTypeName = Resources.SEWER_TYPE_STORM;
							break;
						case HeSewerType.Sanitary:
							sewerTypeName = Resources.SEWER_TYPE_SANITARY;
							break;

						default:
							sewerTypeName = Resources.UNKNOWN;
							break;
					}
					// The group key is the enum name and the header adds the member count, e.g.
					// three storm entries give the storm text followed by "(3)".
					var group = ltvConnectionPointAreas.Groups.Add(sewerType.ToString(),
						string.Format("{0} ({1})", sewerTypeName, connectionPointGroupedBySewerType.Count()));

					group.HeaderAlignment = HorizontalAlignment.Left;
					group.Tag = sewerType;

					foreach (He7ConnectionPointAssignedItemDetector.SiteAreaParameters statistics in connectionPointGroupedBySewerType)
					{
						// Constructing the item with its group puts the row under that header, and
						// the sub-items must be added in the same order as the designer columns.
						ListViewItem item = new ListViewItem(group) { Text = statistics.ConnectionPointId };
						// Values are rounded to five decimals and formatted with the current
						// culture, e.g. 1.234567 becomes "1.23457"; the sort comparison parses
						// them back with the same culture.
						item.SubItems.Add(Math.Round(statistics.TotalArea, 5).ToString());
						item.SubItems.Add(Math.Round(statistics.SealedArea, 5).ToString());
						item.SubItems.Add(Math.Round(statistics.UnsealedArea, 5).ToString());
						item.SubItems.Add(Math.Round(statistics.NoParameterArea, 5).ToString());
						ltvConnectionPointAreas.Items.Add(item);
					}
				}
			}
			finally
			{
				ltvConnectionPointAreas.EndUpdate();
			}

			ltvConnectionPointAreas.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		/// <summary>
		/// Receives the trimmed, non-empty ids of the selected rows; when it is null, the zoom menu
		/// item is hidden at load and clicking it does nothing.
		/// </summary>
		public Action<IEnumerable<string>> ZoomToSelectedFeature { get; set; }

		#endregion Methods

		#region Properties

		/// <summary>
		/// The form is shown without taking focus from the window that opened it.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#endregion Properties

		#region EventHandlers

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Only non-modal use needs this, and an Escape already handled by a control is left
			// alone.
			if (!e.Handled && !Modal && e.KeyCode == Keys.Escape)
			{
				btnClose.PerformClick();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			if (!Modal)
			{
				// The grip is chosen from the border style before base.OnShown raises Shown, so
				// fixed borders hide it and sizable ones show it.
				switch (FormBorderStyle)
				{
					case FormBorderStyle.FixedSingle:
					case FormBorderStyle.Fixed3D:
					case FormBorderStyle.FixedDialog:
					case FormBorderStyle.FixedToolWindow:
						SizeGripStyle = SizeGripStyle.Hide;
						break;

					case FormBorderStyle.Sizable:
					case FormBorderStyle.SizableToolWindow:
						SizeGripStyle = SizeGripStyle.Show;
						break;

					default:
						SizeGripStyle = SizeGripStyle.Auto;
						break;
				}
			}

			base.OnShown(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			SetColumnComparers();
			RefreshSelectionDependantControls();
			miZoomToSelected.Visible = (ZoomToSelectedFeature != null);
			base.OnLoad(e);
		}

		private void SetColumnComparers()
		{
			ListViewColumnSorter listViewColumnSorter = new ListViewColumnSorter();
			Comparer<double> doubleComparer = Comparer<double>.Default;
			// Text that does not parse is treated as double.MinValue, so such cells sort before
			// all numbers in ascending order; the id column keeps the sorter's string comparison.
			Comparison<String> floatComparison = (x, y) =>
			{
				double dblX;
				double dblY;
				if (!Double.TryParse(x, out dblX))
				{
					dblX = double.MinValue;
				}

				if (!Double.TryParse(y, out dblY))
				{
					dblY = double.MinValue;
				}

				return doubleComparer.Compare(dblX, dblY);
			};
			listViewColumnSorter.AddComparison(columnAssignedTotalArea.Index, floatComparison);
			listViewColumnSorter.AddComparison(columnAssignedSealedArea.Index, floatComparison);
			listViewColumnSorter.AddComparison(columnAssignedUnsealedArea.Index, floatComparison);
			listViewColumnSorter.AddComparison(columnAssignedNoParameterArea.Index, floatComparison);
			ltvConnectionPointAreas.ListViewItemSorter = listViewColumnSorter;
		}

		#endregion EventHandlers

		#region Helper methods

		/// <summary>
		/// For example, with 5 rows and 2 selected, the label shows "2", Select all is enabled, and
		/// Unselect and Zoom are enabled; with no rows, Select all is disabled as well.
		/// </summary>
		private void RefreshSelectionDependantControls()
		{
			int selectedItemCount = ltvConnectionPointAreas.SelectedItems.Count;
			lblSelectedItemCount.Text = selectedItemCount.ToString();
			miSelectAll.Enabled = (selectedItemCount != ltvConnectionPointAreas.Items.Count);
			miUnselect.Enabled = miZoomToSelected.Enabled = selectedItemCount > 0;
		}

		private void ForEachItem(Action<ListViewItem> action)
		{
			foreach (ListViewItem item in ltvConnectionPointAreas.Items)
			{
				action(item);
			}
		}

		#endregion Helper methods

		#region Class ListViewColumnSorter

		/// <summary>
		/// Uses the column's registered comparison, or else a case-insensitive current-culture
		/// string comparison, and negates the result for descending order.
		/// </summary>
		private sealed class ListViewColumnSorter : IComparer
		{
			private readonly StringComparer m_defaultComparer = StringComparer.CurrentCultureIgnoreCase;
			private readonly Dictionary<int, Comparison<string>> m_comparisons = new Dictionary<int, Comparison<string>>();

			public int SortColumn { get; set; }
			public SortOrder Order { get; set; }

			public void AddComparison(int columnIndex, Comparison<string> comparison)
			{
				if (columnIndex < 0)
				{
					throw new ArgumentOutOfRangeException("columnIndex");
				}

				if (comparison == null)
				{
					throw new ArgumentNullException("comparison");
				}

				// Registering a second comparison for the same column replaces the first.
				m_comparisons[columnIndex] = comparison;
			}

			public int Compare(Object x, Object y)
			{
				var listViewItemX = (ListViewItem)x;
				var listViewItemY = (ListViewItem)y;

				int compareResult;
				Comparison<string> comparison;
				if (m_comparisons.TryGetValue(SortColumn, out comparison) && comparison != null)
				{
					compareResult = comparison(listViewItemX.SubItems[SortColumn].Text, listViewItemY.SubItems[SortColumn].Text);
				}
				else
				{
					compareResult = m_defaultComparer.Compare(listViewItemX.SubItems[SortColumn].Text, listViewItemY.SubItems[SortColumn].Text);
				}

				if (Order == SortOrder.Ascending)
				{
					return compareResult;
				}

				if (Order == SortOrder.Descending)
				{
					return (-compareResult);
				}

				// Order starts as SortOrder.None, so sorting before any column click leaves every
				// pair equal.
				return 0;
			}
		}

		#endregion Class ListViewColumnSorter

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ltvConnectionPointAreas_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			var listViewColumnSorter = ltvConnectionPointAreas.ListViewItemSorter as ListViewColumnSorter;
			if (listViewColumnSorter == null)
			{
				return;
			}

			// Clicking the current sort column toggles its direction, and clicking another column
			// starts it ascending; the first click on column 0 gives ascending because Order is
			// None.
			listViewColumnSorter.Order = e.Column == listViewColumnSorter.SortColumn ? listViewColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending : SortOrder.Ascending;
			listViewColumnSorter.SortColumn = e.Column;
			ltvConnectionPointAreas.Sort();
		}

		private void ltvConnectionPointAreas_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshSelectionDependantControls();
		}

		private void miZoomToSelected_Click(object sender, EventArgs e)
		{
			if (ZoomToSelectedFeature != null)
			{
				// Rows whose text is null, empty or only whitespace are skipped, and the remaining
				// ids are trimmed.
				string[] ids = ltvConnectionPointAreas.SelectedItems
					.OfType<ListViewItem>()
					.Where(item => item.Text != null)
					.Select(item => new {item, id = item.Text.Trim()})
					.Where(a => a.id.Length > 0)
					.Select(a => a.id)
					.ToArray();

				ZoomToSelectedFeature(ids);
			}
		}

		private void miSelectAll_Click(object sender, EventArgs e)
		{
			// Each change to Selected raises SelectedIndexChanged, which refreshes the count and
			// the menu states.
			ForEachItem(item => item.Selected = true);
		}

		private void miUnselect_Click(object sender, EventArgs e)
		{
			ForEachItem(item => item.Selected = false);
		}

		private void miInvertSelection_Click(object sender, EventArgs e)
		{
			ForEachItem(item => item.Selected = !item.Selected);
		}
	}
}
