/*
 * Base for row logic that reads and writes a row's ID field and asks the user for a new ID in a
 * dialog owned by the parent window.
 */
using FOG.Common.Properties;
using FOG.Common;
using FOG.Interfaces;
using System.Windows.Forms;

namespace FOG.Project
{
  public abstract class SimpleIndependentRowLogics : SimpleIndependentLogics
  {
    protected delegate void RowProcessor(IFogRow row);
    
    protected IWin32Window m_parentWindow;

    public SimpleIndependentRowLogics(IWin32Window parentWindow)
    {
      m_parentWindow = parentWindow;
    }

    protected string GetIDFromRow(IFogRow row)
    {
      if (row == null)
        return string.Empty;

      // Looks up the column index of the element's ID field; a negative index means the field is
      // missing, and an empty string is returned.
      int pos = row.Element.Fields.FindESRIIndex(row.Element.Fields.IDFieldName);

      if (pos < 0 || row == null)
        return string.Empty;

      return row[pos].ToString();
    }

    protected void SetIDToRow(IFogRow row, string id)
    {
      if (row == null)
        return;

      int pos = row.Element.Fields.FindESRIIndex(row.Element.Fields.IDFieldName);
      
      if (pos < 0 || row == null)
        return;

      row[pos] = id;
    }

    protected string RequestNewRowId(Control parentControl)
    {      
      using (var enterRowIdForm = new EnterStringValueForm(
        Resources.SPECIFY_NEW_ID,
        parentControl))
      {
        // Returns the trimmed text only on OK. An empty string therefore means OK with a blank
        // entry, while null means the dialog was closed any other way.
        if (enterRowIdForm.ShowDialog(m_parentWindow) == DialogResult.OK)
          return enterRowIdForm.valueTextBox.Text.Trim();
      }

      return null;
    }
  }
}
