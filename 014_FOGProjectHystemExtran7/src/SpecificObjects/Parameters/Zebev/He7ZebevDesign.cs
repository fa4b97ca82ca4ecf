/*
 * Design subparameter of a Zebev parameter that reads and writes its own columns on the row it is
 * given; He7Zebev builds it over its own Row. Null boolean and enum columns read as false or as
 * the enum's zero value, while the double properties pass null through.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
  internal sealed class He7ZebevDesign : He7ParameterBuffer, IHe7ZebevDesign
  {
    public He7ZebevDesign(IFogRow row)
      : base(row)
    {
    }

    public He7ZebevDesign(IRowBuffer esriRow, IFogElement element)
        : base(esriRow, element)
    {
    }

    public bool IsNewDesign
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<bool>("NewDesign").GetValueOrDefault(); }
      [DebuggerStepThrough]
      set { SetRowValue<bool?>("NewDesign", value, () => IsNewDesign, null); }
    }

    public double? MinDiameter
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("MinDiameter"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("MinDiameter", value, () => MinDiameter, null); }
    }

    public double? DegreeOfFilling
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("DegreeOfFilling"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("DegreeOfFilling", value, () => DegreeOfFilling, null); }
    }

    public He7ZebevParameterOrientation Orientation
    {
      // A null Orientation column yields the zero value of He7ZebevParameterOrientation. The
      // setter writes the non-nullable enum, unlike the bool setters, which write bool?.
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<He7ZebevParameterOrientation>("Orientation").GetValueOrDefault(); }
      [DebuggerStepThrough]
      set { SetRowValue<He7ZebevParameterOrientation>("Orientation", value, () => Orientation, null); }
    }

    /// <summary>
    /// The value is stored in the StandardCS column.
    /// </summary>
    public bool IsStandardCrossSection
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<bool>("StandardCS").GetValueOrDefault(); }
      [DebuggerStepThrough]
      set { SetRowValue<bool?>("StandardCS", value, () => IsStandardCrossSection, null); }
    }

    /// <summary>
    /// The identifier is kept as a plain string, and this class does not check it against any
    /// cross-section list.
    /// </summary>
    public string CrossSectionListId
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("CrossSectionListId"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("CrossSectionListId", value, () => CrossSectionListId, null); }
    }
  }
}
