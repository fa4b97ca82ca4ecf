/*
 * Wraps one group row. Name is stored in the GroupId column and Comments in the Remark column. The
 * parameter ID is the name, so AssignId renames the group by writing GroupId.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
  internal sealed class He7Group : He7Parameter, IHe7Group
  {
    public He7Group(IFogRow row)
      : base(row)
    {
    }

    public He7Group(IRowBuffer esriRow, IFogElement element)
      : base(esriRow, element)
    {
    }

    public string Name
    {
      get { return Row.GetRowValue<string>("GroupId"); }
      set { SetRowValue("GroupId", value, () => Name); }
    }

    public string Comments
    {
      get { return Row.GetRowValue<string>("Remark"); }
      set { SetRowValue("Remark", value, () => Comments); }
    }

    /// <summary>
    /// Any code that keys groups by ID sees a rename as soon as Name changes.
    /// </summary>
    public override string ID
    {
      get { return Name; }
    }

    public override void AssignId(string newId)
    {
      Name = newId;
    }
  }
}
