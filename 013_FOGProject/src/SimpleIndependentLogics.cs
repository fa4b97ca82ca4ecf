using System.Windows.Forms;

namespace FOG.Project
{
  /// <summary>
  /// Base for logic that can switch on design mode for a limited time with a disposable token.
  /// </summary>
  public abstract class SimpleIndependentLogics
  {
    /// <summary>
    /// When an instance is created, <see cref="IsDesignMode"/> switches to <code>true</code>.
    /// When the instance is disposed, <see cref="IsDesignMode"/> switches back to <code>false</code>.
    /// </summary>
    protected bool IsDesignMode { get; set; }

    /// <summary>
    /// Use in a using block; disposing sets IsDesignMode back to false even if it was true before,
    /// so tokens do not nest.
    /// </summary>
    public System.IDisposable RequestDesignMode()
    {
      return new DesignModeToken(this);
    }

    private class DesignModeToken : System.IDisposable
    {
      public DesignModeToken(SimpleIndependentLogics parent)
      {
        // Save parent
        m_parent = parent;

        // Set mode
        m_parent.IsDesignMode = true;
      }

      public void Dispose()
      {
        // Release mode
        m_parent.IsDesignMode = false;
      }

      private SimpleIndependentLogics m_parent;
    }

    /// <summary>
    /// Returns {first, last} or {-1, -1} when nothing is selected. Last is the highest
    /// selected row index.
    /// </summary>
    protected int[] FindDataGridSelectionMinAndMaxRowIndices(DataGridView dataGrid)
    {
      int firstRow = int.MaxValue;
      int lastRow = -1;

      if (dataGrid.SelectedCells.Count > 0)
      {

        for (int i = 0; i < dataGrid.SelectedCells.Count; ++i)
        {
          int currRow = dataGrid.SelectedCells[i].RowIndex;
          if (firstRow > currRow)
            firstRow = currRow;
        }

        if (firstRow == int.MaxValue)    // should never happen but...
          firstRow = -1;

        lastRow = firstRow;
        if (firstRow >= 0)
        {
          // Takes the highest row index among the selected cells.
          for (int i = 0; i < dataGrid.SelectedCells.Count; ++i)
            if (lastRow < dataGrid.SelectedCells[i].RowIndex)
              lastRow = dataGrid.SelectedCells[i].RowIndex;
        }

      }
      else
        firstRow = -1;

      if (firstRow < 0)
        lastRow = -1;

      return new int[] { firstRow, lastRow };
    }
  }
}
