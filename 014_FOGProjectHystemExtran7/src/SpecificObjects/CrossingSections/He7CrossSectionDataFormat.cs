/*
 * Base for table layouts of cross-section data that a grid and a chart read and write through the
 * layout interfaces. The explicit interface methods cast the generic object to IHe7CrossSection
 * and then call the abstract double getter and setter, which each subclass maps to its own
 * columns. Pasted text rows are split into cells and passed to parse rules that a subclass builds
 * once, on first use. Both axis units start as metres. Subclasses add their columns in their
 * constructors, and Columns returns them in the order they were added.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
  internal abstract class He7CrossSectionDataFormat : IFogSpecialObjectTableLayout, IFogSpecialObjectVisualizationFormat, IFogColumnCollection
  {
    private IParseRulesForExternalPaste m_parseRulesForExternalPaste;
    private readonly List<IFogSpecialObjectTableColumn> m_columns = new List<IFogSpecialObjectTableColumn>();

    protected He7CrossSectionDataFormat(CrossSectionFormat format, string caption)
    {
      Format = format;
      Caption = caption;

      UnitX = Common.Properties.Resources.UNIT_M;
      UnitY = Common.Properties.Resources.UNIT_M;
    }

    public bool AllowDrawing { get; set; }
    public CrossSectionFormat Format { get; private set; }
    public string Caption { get; set; }
    public bool ContainsInterconnectedValues { get { return false; } }

    protected void AddColumn(IFogSpecialObjectTableColumn column)
    {
      m_columns.Add(column);
    }

    public IEnumerable<IFogSpecialObjectTableColumn> Columns
    {
      get { return m_columns; }
    }

    object IFogSpecialObjectTableLayout.GetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column)
    {
      IHe7CrossSection crossSection = AssignToNativeType(specialObject);
      return GetDoubleValue(crossSection, index, column);
    }

    void IFogSpecialObjectTableLayout.SetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column, object value)
    {
      IHe7CrossSection crossSection = AssignToNativeType(specialObject);
      // The incoming object is converted with FogValuesConverter, so subclasses only ever receive
      // a double.
      SetDoubleValue(crossSection, index, column, FogValuesConverter.ToDouble(value));
    }

    bool IFogSpecialObjectTableLayout.IsNewValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column, object value)
    {
      // This reads through the same GetValue path the grid uses, so a value counts as new only
      // when CommonUtils.AreObjectsEqual finds it unequal to what the cross section currently
      // returns for that cell.
      object storedValue = ((IFogSpecialObjectTableLayout)this).GetValue(specialObject, index, column);
      return !CommonUtils.AreObjectsEqual(storedValue, value);
    }

    bool IFogSpecialObjectTableLayout.TryUpdateRowWithParsedValues(IFogTableBasedSpecialObject specialObject, IFogSpecialTablePoint point, string rowAsString)
    {
      IHe7CrossSection crossSection = AssignToNativeType(specialObject);
      // Tabs and spaces both separate cells, and runs of them count as one, so "1.5\t 2" yields
      // two cells. A blank or whitespace-only line yields none and is rejected before the parse
      // rules run.
      string[] cellStrings = rowAsString.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
      if (cellStrings.Length == 0)
        return false;

      return ParseRulesForExternalPaste.TryUpdateRowWithParsedValues(crossSection, point, cellStrings);
    }

    private IParseRulesForExternalPaste ParseRulesForExternalPaste
    {
      get
      {
        // The subclass creates the rules on first use, and they are reused for every pasted row
        // after that.
        if (m_parseRulesForExternalPaste == null)
          m_parseRulesForExternalPaste = CreateParseRulesForExternalPaste();

        return m_parseRulesForExternalPaste;
      }
    }

    private IHe7CrossSection AssignToNativeType(IFogTableBasedSpecialObject specialObject)
    {
      // A null argument also fails this test, so null raises the same ArgumentException as a wrong
      // type.
      if (!(specialObject is IHe7CrossSection))
        throw new ArgumentException("Parameter must implement IHe7CrossSection", "specialObject");

      return (IHe7CrossSection)specialObject;
    }

    public string UnitX { get; protected set; }
    public string UnitY { get; protected set; }
    
    public abstract double GetDoubleValue(IHe7CrossSection crossSection, int index, IFogSpecialObjectTableColumn column);
    public abstract void SetDoubleValue(IHe7CrossSection crossSection, int index, IFogSpecialObjectTableColumn column, double value);

    protected abstract IParseRulesForExternalPaste CreateParseRulesForExternalPaste();
  }
}
