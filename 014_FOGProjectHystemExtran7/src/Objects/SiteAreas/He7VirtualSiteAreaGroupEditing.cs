/*
 * Extends site area group editing for virtual site areas. After the base save, it records the OIDs
 * of rows whose StormInletID changed and sets IndependentAssignment to 1 on any changed row whose
 * VirtualLocation is non-zero. UpdateGeometries then reads the ids of those recorded rows that are
 * virtual and updates their virtual-area geometries, so OnSaving must run before UpdateGeometries
 * fills the list it reads.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using FOG.Project.Objects;
using Evdania.Extran.Data.DataObjectsEnums;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  internal class He7VirtualSiteAreaGroupEditing : He7SiteAreaGroupEditing
  {
    public override void OnSaving(IFogElementGroupEditing groupDescription)
    {
      base.OnSaving(groupDescription);
      var element = Structure[GroupName];

      // The list is replaced on every save, so it only holds OIDs from the latest save.
      m_virtualAreaIdsThatNeedUpdating = groupDescription.Objects.Where(item =>
        item.ChangedFields.Any(field => field == element.Fields.FindESRIIndex("StormInletID"))).Select(item => item.OID).ToList();

      var index = element.Fields.FindESRIIndex("VirtualLocation");
      var indexInlineAssignment = element.Fields.FindESRIIndex("IndependentAssignment");
      foreach (IFogGroupEditedObject obj in groupDescription.Objects)
      {
        // Rows are touched only when VirtualLocation or IndependentAssignment changed in this
        // edit.
        if (obj.ChangedFields.Contains(index) || obj.ChangedFields.Contains(indexInlineAssignment))
        {
          object val;
          obj.Values.TryGetValue(index, out val);
          // A missing value counts as 0, and the value must be stored as a short for this cast.
          // For example, VirtualLocation 1 forces IndependentAssignment to 1.
          if ((short)(val ?? (short)0) != 0)
          {
            obj.Values[indexInlineAssignment] = (short) 1;
          }
        }
      }
    }

    private IList<int> m_virtualAreaIdsThatNeedUpdating;

    protected override void UpdateGeometries()
    {
      // If no inlet changed, the query and geometry update are skipped.
      if (m_virtualAreaIdsThatNeedUpdating.Count < 1)
      {
        return;
      }
      var element = Structure[GroupName];
      string conditionIdIds = FogQueryConstructor.NumericFieldInList(element.Fields.OIDFieldName, m_virtualAreaIdsThatNeedUpdating);

      // Restricts the recorded OIDs to rows that are still virtual.
      string whereCondition = FogQueryConstructor.FieldIsNotEqual(element, "VirtualLocation", 0);

      string totalCondition = FogQueryConstructor.And(conditionIdIds, whereCondition);

      var filter = GdbUtils.CreateQueryFilter(string.Empty, totalCondition);

      IList<string> ids = new List<string>();

      using (var cursor = FOGCursor.MakeSearchCursor(element, filter))
      {
        // Rows with a null id are dropped before the geometry update.
        foreach (object id in cursor.Rows.Select(row => element.GetRowValue(row, element.Fields.IDFieldName)).Where(id => id != null))
        {
          ids.Add(id.ToString());
        }
      }

      new He7VirtualAreaGeometryUpdater(Structure).UpdateGeometryForVirtualAreaIds(ids.ToArray(), false);
    }
  }
}
