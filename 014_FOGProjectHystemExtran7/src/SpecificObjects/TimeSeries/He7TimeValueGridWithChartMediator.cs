/*
 * Keeps a values grid and a time series chart in step for one selected table-based item. One of
 * the two BindToControls overloads must run first: it creates the grid strategy and, depending on
 * the chart type, a chart strategy. Initialize then sets both up and hooks grid selection. Point
 * edits go through DoCommand, which runs a command and then rebuilds the grid columns, rows and
 * chart for SelectedTimeSerie and SelectedFormat, restoring the earlier cell selection. Row edits
 * and clipboard pastes from the grid refresh the chart, while derived classes decide button states
 * and how pasted text becomes points.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.GraphControls.Controls.TS;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.SpecificObjects.TabularCommon.Commands;
using C1.Win.C1Chart;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
	public abstract class He7TimeValueGridWithChartMediator : IDisposable
	{
		/// <summary>
		/// The chart strategy is chosen by whichever BindToControls overload ran. It is null before
		/// binding and after Dispose.
		/// </summary>
		private IHe7TimeSeriesChartStrategy m_timeChart;
		/// <summary>
		/// True only while an add or insert command runs, so the row-value handler skips its
		/// refresh. The refresh that DoCommand performs after the command covers that case.
		/// </summary>
		private bool m_isNewRowInitializing;

		public void BindToControls(DataGridView grid, C1Chart chart)
		{
			BindGridStrategyToControl(grid);
			m_timeChart = new He7RainSeriesChartStartegy {Chart = chart};
		}

		public void BindToControls(DataGridView grid, AdvancedTimeSeriesEditingChart chart)
		{
			BindGridStrategyToControl(grid);
			m_timeChart = new He7TimeSeriesChartStartegy {Chart = chart};
		}

		private void BindGridStrategyToControl(DataGridView grid)
		{
			GridStrategy = new FogSpecialObjectTableValuesGridStrategy { DataGrid = grid };
			GridStrategy.RowValueChanged += OnValueTableRowValueChanged;
			GridStrategy.PasteFromClipboard += OnPasteFromClipboardToGrid;
		}

		protected DataGridView DataGrid => GridStrategy.DataGrid;

		public IFogTableBasedSpecialItem SelectedTimeSerie { get; set; }

		public IFogSpecialObjectTableLayout SelectedFormat { get; set; }

		protected FogSpecialObjectTableValuesGridStrategy GridStrategy { get; private set; }

		#region Update on value changed

		private void OnValueTableRowValueChanged(object sender, EventArgs e)
		{
			if (m_isNewRowInitializing || SelectedTimeSerie == null)
			{
				return; // ignore double update when new row created, 
						// since addition of new row will update the  values and chart series.
			}

			if (SelectedTimeSerie != null)
			{
				m_timeChart.UpdateChartContent(SelectedTimeSerie, SelectedFormat);
			}
			UpdateChartWithExtent();
		}

		private void UpdateChartWithExtent()
		{
			m_timeChart.UpdateChartWithExtent();
		}

		#endregion

		#region Format and trace table selection handlers
		/// <summary>
		/// Needs a prior BindToControls call, because both strategies are used here. The selection
		/// handler subscribed here is removed again in Dispose.
		/// </summary>
		public void Initialize()
		{
			m_timeChart.InitializeSettings();
			GridStrategy.Initialize();
			DataGrid.SelectionChanged += OnGridSelectionChanged;
		}

		/// <summary>
		/// Updates control values and graph content for selected trace and format.
		/// </summary>
		public void UpdateSelectedItem()
		{
			m_timeChart.UpdateChartContent(SelectedTimeSerie, SelectedFormat);
			UpdateSelectedItemWithExtent();
		}

		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			UpdateTableButtonsEnabledState();
		}

		private void UpdateTableButtonsEnabledState()
		{
			// Only visible rows are counted. When nothing is selected the row index is -1, so the
			// derived class receives (visibleCount, -1).
			int totalRowCount = DataGrid.Rows.GetRowCount(DataGridViewElementStates.Visible);
			int firstSelectedRow = DataGrid.SelectedCells.Count > 0 ? DataGrid.SelectedCells[0].RowIndex : -1;
			UpdateTableButtonsEnabledState(totalRowCount, firstSelectedRow);
		}

		protected abstract void UpdateTableButtonsEnabledState(int totalRowCount, int firstSelectedRow);

		private void UpdateTableAndGraphForSelectedItem()
		{
			// Without a format the columns cannot be built, so the grid and chart are left as they
			// are.
			if (SelectedFormat == null) return;
			
			GridStrategy.UpdateValueTableColumns(SelectedFormat);
			GridStrategy.RefillTableRows((IFogTableBasedSpecialObject)SelectedTimeSerie);
			UpdateChartWithExtent();

			UpdateTableButtonsEnabledState();
		}

		private void UpdateSelectedItemWithExtent()
		{
			// The selection is read before the refill, which rebuilds the rows. It is restored
			// only if the saved row still exists: with a saved index of 4 and a row count of 4, no
			// cell is selected.
			int rowIndexToSelect = GridStrategy.SelectedRowIndex;
			int colIndexToSelect = GridStrategy.SelectedColumnIndex;

			UpdateTableAndGraphForSelectedItem();

			if (rowIndexToSelect < DataGrid.Rows.Count)
			{
				GridStrategy.SelectCell(rowIndexToSelect, colIndexToSelect);
			}
		}

		#endregion

		#region Changing of tabular points

		public void ChangeTabularPointIndex(int originIndex, int destinationIndex)
		{
			if (SelectedTimeSerie == null)
			{
				return;
			}
			
			// The column is remembered so the moved point stays selected in the same column at its
			// destination.
			int columnIndex = GridStrategy.SelectedColumnIndex;
			DoCommand(new FogChangeTablePointIndexCommand(originIndex, destinationIndex, SelectedTimeSerie));

			GridStrategy.SelectCell(destinationIndex, columnIndex);
			UpdateTableButtonsEnabledState();
		}

		public void DeleteSelectedCoordinates()
		{
			if (SelectedTimeSerie == null)
			{
				return;
			}
			
			// Each selected row becomes its own remove command, and each is followed by a full
			// refresh through DoCommand. A negative index means no row and is skipped.
			foreach (int index in GridStrategy.SelectedRowIndices)
			{
				if (index < 0)
				{
					continue;
				}
				DoCommand(new FogRemoveTablePointCommand(index, SelectedTimeSerie));
			}
			
			if (SelectedTimeSerie!=null)
			{
				m_timeChart.UpdateChartContent(SelectedTimeSerie, SelectedFormat);
			}
		}

		public void AddNewVertex()
		{
			if (SelectedTimeSerie == null)
			{
				return;
			}

			IFogSpecialTablePoint newValue = CreateNewValue();

			m_isNewRowInitializing = true; // prevent update on row value property change.

			if (SelectedTimeSerie!=null)
			{
				DoCommand(new FogAddTablePointCommand(newValue, SelectedTimeSerie));
			}
			m_isNewRowInitializing = false;
			
			if (SelectedTimeSerie!=null)
			{
				m_timeChart.UpdateChartContent(SelectedTimeSerie, SelectedFormat);
			}
		}

		protected virtual IFogSpecialTablePoint CreateNewValue()
		{
			return SelectedTimeSerie.TableValues.CreateNewValue();
		}

		/// <summary>
		/// The base implementation ignores position. Overrides can use it to derive the new point
		/// from its neighbours.
		/// </summary>
		protected virtual IFogSpecialTablePoint CreateNewValueToInsert(int position)
		{
			return SelectedTimeSerie.TableValues.CreateNewValue();
		}

		public void InsertNewVertexBelow()
		{
			// The new point goes just below the selected row: with row 2 selected, it is inserted
			// at position 3.
			int rowIndex = GridStrategy.SelectedRowIndex;

			if (SelectedTimeSerie == null)
			{
				return;
			}

			IFogSpecialTablePoint newValue = CreateNewValueToInsert(rowIndex + 1);
            
            m_isNewRowInitializing = true; // prevent update on row value property change.
			if (SelectedTimeSerie != null)
			{
				DoCommand(new FogInsertOrAddTablePointCommand(newValue, rowIndex + 1, SelectedTimeSerie));
			}

			m_isNewRowInitializing = false;
		}

		public void MoveVertexDown()
		{
			int index = GridStrategy.SelectedRowIndex;
			// The last visible row cannot move further down. With 5 visible rows, index 4 is left
			// in place.
			int lastRowNewRowIndex = GridStrategy.VisibleRowCount - 1;

			if (index < lastRowNewRowIndex)
			{
				ChangeTabularPointIndex(index, index + 1);
			}
		}

		public void MoveVertexUp()
		{
			int index = GridStrategy.SelectedRowIndex;
			// Row 0 cannot move up, and a negative index is ignored as well.
			if (index > 0)
			{
				ChangeTabularPointIndex(index, index - 1);
			}
		}
		#endregion

		/// <summary>
		/// Every data edit passes through here so the grid and chart are rebuilt right after
		/// command.Do(). The command object is not kept.
		/// </summary>
		protected void DoCommand(IDoCommand command)
		{
			command.Do();
			UpdateSelectedItemWithExtent();
		}

		private void OnPasteFromClipboardToGrid(object sender, PasteToGridEventArgs args)
		{
			try
			{
				// IsReplace chooses between overwriting the range from StartPosition to
				// EndPosition and appending from StartPosition.
				if (args.IsReplace)
				{
					ReplaceWithValuesFromClipboard(args.Rows, args.StartPosition, args.EndPosition);
				}
				else
				{
					AppendValuesFromClipboardFromPosition(args.Rows, args.StartPosition);
				}
			}
			catch (InvalidInsertTablePointPositionException exception)
			{
				// An invalid insert position shows its own message as a warning, owned by the
				// grid's form. Any other exception shows a generic error dialog.
				CommonUtils.ShowWarningMessage(DataGrid.FindForm(), exception.Message);
			}
			catch (Exception exception)
			{
				CommonUtils.ShowUnknownErrorMessage(DataGrid.FindForm(), exception);
			}
			// The chart is refreshed after every paste, including one that failed part way.
			UpdateChartWithExtent();
		}

		/// <summary>
		/// Derived classes turn each pasted text row into points, starting at firstNewPosition.
		/// </summary>
		protected abstract void AppendValuesFromClipboardFromPosition(string[] stringRows, int firstNewPosition);

		protected abstract void ReplaceWithValuesFromClipboard(string[] stringRows, int firstNewPosition, int lastPosition);

		public void Dispose()
		{
			Dispose(true);
		}

		~He7TimeValueGridWithChartMediator()
		{
			Dispose(false);
		}

		/// <summary>
		/// Unsubscribing, disposing both strategies and suppressing finalization happen only on the
		/// Dispose() path. The finalizer path only drops the references. A second Dispose finds
		/// both strategies null and skips their cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (GridStrategy != null)
				{
					GridStrategy.RowValueChanged -= OnValueTableRowValueChanged;
					// DataGrid is read through GridStrategy, which is why it is checked only
					// inside the GridStrategy null check.
					if (DataGrid != null)
					{
						DataGrid.SelectionChanged -= OnGridSelectionChanged;
					}
					GridStrategy.Dispose();
				}

				if (m_timeChart != null)
				{
					m_timeChart.Dispose();
				}
				GC.SuppressFinalize(this);
			}
			m_timeChart = null;
			GridStrategy = null;
		}
	}
}
