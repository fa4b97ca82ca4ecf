/*
 * Keeps the GroupFeatures table in step with an object's life, matching rows by ElementType (an
 * element's DBName) and ElementId (this object's ID). A rename hands the old and new names to a
 * He7BatchRenamer built on Structure. Basin and Outlet objects belong under the Manhole element
 * type. Weir, Pump, Orifice, Throttle, Valve, QController and HController belong under the Pipe
 * type. On creation their rows carrying that type and this ID are retyped to the object's own
 * element, and on deletion they are retyped back. Deleting any other object removes its rows
 * outright.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.BatchRenaming;
using FOG.Project.Objects;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Objects
{
    public abstract class He7FogObjectForGroupIntegration : FogObject
    {
        /// <summary>
        /// InternalName values whose GroupFeatures rows move between the Manhole or Pipe type and
        /// the object's own type instead of being deleted.
        /// </summary>
        private HashSet<string> m_manholeDependentElements = new HashSet<string>() { "Basin", "Outlet" };
        private HashSet<string> m_pipeDependentElements = new HashSet<string>() { "Weir", "Pump", "Orifice", "Throttle", "Valve", "QController", "HController" };

        protected He7FogObjectForGroupIntegration(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
        }

        protected He7FogObjectForGroupIntegration(string parentGroup, IRow row, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, row, objectGroup, project)
        {
        }

        protected He7FogObjectForGroupIntegration(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project) : base(parentObject, objectGroup, project)
        {
        }

        protected override void OnObjectRenamed(string oldName, string newName)
        {
            He7BatchRenamer renamer = new He7BatchRenamer(Structure);
            renamer.UpdateGroupsAndNotesForSingleRenaming(Element, oldName, newName);
        }

        protected override void OnObjectCreated()
        {
            if (m_manholeDependentElements.Contains(Element.InternalName))
            {
                string newElementDbName = Structure["Manhole"].DBName;
                // Arguments are old then new, so rows stored as Manhole with this ID become rows
                // of this element's type.
                ChangeGroupItemElementType(newElementDbName, Element.DBName);
            }
            else if (m_pipeDependentElements.Contains(Element.InternalName))
            {
                string newElementDbName = Structure["Pipe"].DBName;
                ChangeGroupItemElementType(newElementDbName, Element.DBName);
            }
        }

        protected override void OnObjectDeleted()
        {
            // Only elements outside both sets lose their GroupFeatures rows; dependent ones have
            // theirs retyped back to Manhole or Pipe.
            if (!m_manholeDependentElements.Contains(Element.InternalName) &&
                !m_pipeDependentElements.Contains(Element.InternalName))
            {
                DeleteGroupItems(Element.DBName);
            }
            else if (m_manholeDependentElements.Contains(Element.InternalName))
            {
                string oldElementDbName = Structure["Manhole"].DBName;
                // Reverse of creation: old and new are swapped, so this element's rows return to
                // the Manhole type.
                ChangeGroupItemElementType(Element.DBName, oldElementDbName);
            }
            else if (m_pipeDependentElements.Contains(Element.InternalName))
            {
                string oldElementDbName = Structure["Pipe"].DBName;
                ChangeGroupItemElementType(Element.DBName, oldElementDbName);
            }
        }

        /// <summary>
        /// Rewrites ElementType from oldElementDbName to newElementDbName on every GroupFeatures
        /// row whose ElementId equals this object's ID; with no matching row nothing changes.
        /// </summary>
        private void ChangeGroupItemElementType(string oldElementDbName, string newElementDbName)
        {
            IFogElement groupFeaturesElement = Structure["GroupFeatures"];

            string elementTypeCondition = FogQueryConstructor.FieldEquals(groupFeaturesElement, "ElementType", oldElementDbName);
            string idCondition = FogQueryConstructor.FieldEquals(groupFeaturesElement, "ElementId", ID);
            string filterString = FogQueryConstructor.And(elementTypeCondition, idCondition);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, filterString);

            // Each row is written back with UpdateCurrent inside the loop, and the using block
            // disposes the cursor when the loop ends.
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(groupFeaturesElement.ESRITable, filter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    groupFeaturesElement.SetRowValue(row, "ElementType", newElementDbName);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Removes in one call every GroupFeatures row with this element type and this object's ID,
        /// using the same filter shape as ChangeGroupItemElementType.
        /// </summary>
        private void DeleteGroupItems(string elementDbName)
        {
            IFogElement groupFeaturesElement = Structure["GroupFeatures"];

            string elementTypeCondition = FogQueryConstructor.FieldEquals(groupFeaturesElement, "ElementType", elementDbName);
            string idCondition = FogQueryConstructor.FieldEquals(groupFeaturesElement, "ElementId", ID);
            string filterString = FogQueryConstructor.And(elementTypeCondition, idCondition);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, filterString);

            groupFeaturesElement.ESRITable.DeleteSearchedRows(filter);
        }
    }
}
