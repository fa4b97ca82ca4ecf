/*
 * Turns a map selection geometry (a click or a dragged rectangle) into one project object and
 * returns its group name, ID and OID through out parameters. GetElementFromSelection turns a click
 * into a small circular search area. It then calls PopulateObjectNameSelection for each candidate
 * group, and every call adds its hits to one shared FOGObjectNameSelection. If one object, or a
 * single manhole or pipe with no polyline hits, is found, it is returned at once; otherwise a
 * FOGIntermediateIdentifyForm lets the user pick among all hits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;
using ApplicationContext = FOG.Common.ApplicationContext;
using ArcGisSystem = FOG.Common.ArcGisSystem;

namespace FOG.Project.Objects
{
    #region FogInteractiveSelectionStrategy

    public class FogInteractiveSelectionStrategy
    {
        #region Fields

        private readonly IFogProject m_project;
        private readonly ApplicationContext m_context;

        /// <summary>
        /// When true, only groups named in the project's identifiable layer cases are searched;
        /// when false, every object group is searched.
        /// </summary>
        private readonly bool m_considerIdentifyableLayers;

        #endregion

        #region Constructor

        public FogInteractiveSelectionStrategy(ApplicationContext context, IFogProject project, bool considerIdentifyableLayers = true)
        {
            m_project = project;
            m_context = context;
            m_considerIdentifyableLayers = considerIdentifyableLayers;
        }

        #endregion

        #region Methods

        #region GetElementFromSelection (methods)
        /// <summary>
        /// The outputs stay null, null and -1 unless an object is resolved directly or chosen in
        /// the dialog, so callers can test objectOIDResult against -1.
        /// </summary>
        public void GetElementFromSelection(IGeometry selection, out string groupNameResult, out string objectNameResult, out int objectOIDResult)
        {
            groupNameResult = null;
            objectNameResult = null;
            objectOIDResult = -1;

            if (m_project == null)
            {
                return;
            }
            // A null list means no filtering, both for the group enumeration and for the catchment
            // element names further down.
            IList<string> identifiableLayers = m_considerIdentifyableLayers ? m_project.Structure.IdentifiableLayerCases.SelectedList : null;

            var objectNameSelection = new FOGObjectNameSelection();

            IEnvelope selectionEnvelope = selection.Envelope;

            // An envelope that is flat in one direction but not the other comes from a line-shaped
            // drag and gives no result.
            if ((selectionEnvelope.Width == 0 && selectionEnvelope.Height > 0) ||
                (selectionEnvelope.Width > 0 && selectionEnvelope.Height == 0))
            {
                return;
            }
            // A zero-size envelope is a click; the radius is the map distance covered by 7 pixels,
            // e.g. pixel 0 at X=100.0 and pixel 7 at X=103.5 give a 3.5-unit buffer around the
            // click point.
            if (selectionEnvelope.Width == 0 && selectionEnvelope.Height == 0)
            {
                double searchRadius = Math.Abs(m_context.DefaultMapContext.GetMapPointFromMouseCoord(0, 0).X -
                                               m_context.DefaultMapContext.GetMapPointFromMouseCoord(7, 0).X);
                selection = ((ITopologicalOperator) selection.Envelope.UpperLeft).Buffer(searchRadius);
            }

            // the selection gets the spatial reference of the manhole layer
            GeometryUtils.Calibrate(selection, m_project.Structure["Manhole"].ESRISpatialReference);

            {
                // The value -1 marks a group that was never visited, which differs from a visited
                // group with zero hits.
                int manholeCount = -1;
                int pipeCount = -1;
                int totalObjectCount = 0;

                // Once this is set, later groups named Manhole or Pipe no longer update their
                // counters and fall through to the polyline check instead.
                bool manholeOrPipeFound = false;

                // build an enumeration with all selectable layers
                IEnumerable<IFogObjectGroup> objectGroups = identifiableLayers == null
                    ? m_project.Structure.ObjectGroupFactory.Groups.Select(objectGroup => objectGroup)
                    : m_project.Structure.ObjectGroupFactory.Groups.Where(objectGroup => identifiableLayers.Contains(objectGroup.GroupName));

                // search all possible objects from manholes/pipes/... and evaluate the count (= number of selected objects per data group)
                foreach (IFogObjectGroup objectGroup in objectGroups.Where(objectGroup => objectGroup.ParentGroupName != "Manhole" &&
                                                                                          objectGroup.ParentGroupName != "Pipe"))
                {
                    // Groups whose parent is Manhole or Pipe are left out of this loop, and each
                    // search adds its hits to objectNameSelection as a side effect.
                    int count = PopulateObjectNameSelection(selection, objectNameSelection, objectGroup.GroupName, objectGroup.ParentGroupName);
                    if (!manholeOrPipeFound && objectGroup.GroupName == "Manhole")
                    {
                        manholeCount = count;

                        if (count == 1)
                        {
                            manholeOrPipeFound = true;
                        }
                    }
                    else if (!manholeOrPipeFound && objectGroup.GroupName == "Pipe")
                    {
                        pipeCount = count;
                        // A single pipe is decisive only if the Manhole group was visited earlier
                        // (manholeCount not -1), so the order of the groups matters.
                        if (count == 1 && manholeCount >= 0)
                        {
                            manholeOrPipeFound = true;
                        }
                    }
                    else if (m_project.Structure[objectGroup.GroupName].GeometryType == GeometryType.Polyline)
                    {
                        // just count elements if it's a polyline
                        totalObjectCount += count;
                    }
                }

                IEnumerable<string> catchmentElementNames = m_project.Structure.Catchment.FOGCatchmentElementNames;

                // Extra groups are searched only when neither manhole nor pipe had a single hit,
                // or when polyline objects were counted; e.g. manholeCount 1, pipeCount 0 and
                // totalObjectCount 0 skip this block.
                if ((manholeCount != 1 && pipeCount != 1) || totalObjectCount != 0)
                {
                    // Chooses group-editable elements among the candidate groups that have no hits
                    // yet and are not catchment elements, so no group is queried twice here.
                    IEnumerable<IFogElement> catchmentElements = objectGroups.Select(objectGroup => new { objectGroup, fogElement = m_project.Structure[objectGroup.GroupName] }).Where(b =>
                        b.fogElement != null &&
                        b.fogElement.IsAllowGroupEditing &&
                        objectNameSelection.GetAllFromGroup(b.fogElement.InternalName) == null &&
                        !catchmentElementNames.Contains(b.fogElement.InternalName)).Select(b => b.fogElement);

                    // search the group-editable elements without parent group name
                    foreach (IFogElement catchmentElement in catchmentElements)
                    {
                        // A null parent name means no parent entries are pruned for these
                        // elements.
                        PopulateObjectNameSelection(selection, objectNameSelection, catchmentElement.InternalName, null);
                    }

                    // Catchment elements are filtered by the identifiable list in the same way as
                    // the groups above.
                    IEnumerable<string> foundCatchmentElementNames = identifiableLayers != null
                        ? catchmentElementNames.Where(identifiableLayers.Contains)
                        : catchmentElementNames;

                    foreach (string elementName in foundCatchmentElementNames)
                    {
                        PopulateObjectNameSelection(selection, objectNameSelection, elementName, null);
                    }
                }
                // If nothing was found anywhere, the method ends with the default outputs and
                // shows no dialog.
                if (objectNameSelection.GroupNames.Count > 0)
                {
                    if (objectNameSelection.GroupNames.Count == 1)
                    {
                        string groupName = objectNameSelection.GroupNames[0];
                        IFogGroupObjectNamesList objectNames = objectNameSelection.GetAllFromGroup(groupName);
                        // One group holding exactly one object is returned without asking the
                        // user.
                        if (objectNames.Count == 1)
                        {
                            groupNameResult = groupName;
                            objectNameResult = objectNames[0].ID;
                            objectOIDResult = objectNames[0].OID;
                            return;
                        }
                    }
                    // The manhole or pipe shortcut applies only when no other polyline objects
                    // were counted, and a single manhole wins over a single pipe.
                    if (totalObjectCount == 0)
                    {
                        if (manholeCount == 1)
                        {
                            IFOGObjectName objectName = objectNameSelection.GetAllFromGroup("Manhole")[0];
                            groupNameResult = "Manhole";
                            objectNameResult = objectName.ID;
                            objectOIDResult = objectName.OID;
                            return;
                        }
                        if (pipeCount == 1)
                        {
                            IFOGObjectName objectName = objectNameSelection.GetAllFromGroup("Pipe")[0];
                            groupNameResult = "Pipe";
                            objectNameResult = objectName.ID;
                            objectOIDResult = objectName.OID;
                            return;
                        }
                    }

                    # region Select Item
                    using (var interSecDlg = new FOGIntermediateIdentifyForm(m_project, objectNameSelection))
                    {
                        if (interSecDlg.ShowDialog(m_context.ApplicationWnd) == DialogResult.OK)
                        {
                            // Handles pending window messages, such as repainting the area the
                            // dialog covered, before the results are passed back.
                            Application.DoEvents();
                            // An OK result without a group name or with an OID below 0 leaves the
                            // defaults in place.
                            if (!string.IsNullOrEmpty(interSecDlg.SelectedGroupName) && interSecDlg.SelectedOid > -1)
                            {
                                groupNameResult = interSecDlg.SelectedGroupName;
                                objectNameResult = interSecDlg.SelectedId;
                                objectOIDResult = interSecDlg.SelectedOid;
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Queries one element's features that intersect the geometry, adds each one as an object
        /// name to the shared selection and returns how many were added. If a parent group name is
        /// given, an entry with the same ID in that parent group is removed first, so the child
        /// entry replaces it. Returns 0 for an unknown element, a missing object group or a face ID
        /// field index of -1. On a query error it shows a message and returns the count reached so
        /// far.
        /// </summary>
        private int PopulateObjectNameSelection(IGeometry selectionGeometry, IFOGObjectNameSelection objectNameSelection, string fogElementName, string fogParentElementName)
        {
            var fogElement = m_project.Structure[fogElementName];
            int result = 0;
            if (fogElement != null)
            {
                IFogObjectGroup fogObjectGroup = fogElement.FogObjectGroup;
                int featureIDFieldEsriIndex = fogElement.Fields.FaceIDField.ESRIIndex;

                if (fogObjectGroup != null && featureIDFieldEsriIndex > -1)
                {
                    try
                    {
                        // The geometry is projected on a copy, so the caller's geometry keeps the
                        // manhole spatial reference for the groups searched after this one.
                        selectionGeometry = GeometryUtils.CreateCopy(selectionGeometry);
                        GeometryUtils.Project(selectionGeometry, fogElement.ESRISpatialReference);
                        ISpatialFilter filter = GdbUtils.CreateSpatialFilter(ArcGisSystem.FogQueryConstructor.MakeFieldsList(fogElement, true, true,
                                                                                 new[] { fogElement.Fields.IDFieldName }),
                                string.Empty, selectionGeometry, fogElement.Fields.ShapeFieldName,
                                esriSpatialRelEnum.esriSpatialRelIntersects);
                        using (FOGCursor cursor = fogElement.Search(filter))
                        {
                            // If the projected geometry is empty, every returned feature is used;
                            // otherwise features with an empty shape are skipped. Each name uses
                            // the face ID field value and the feature OID.
                            IEnumerable<IFOGObjectName> foundNames = GeometryUtils.IsNullOrEmpty(selectionGeometry)
                                ? cursor.Features.Select(feature => new { feature, id = fogElement.GetRowValue<string>(feature, fogElement.Fields.FaceIDField.InternalName) }).Select(b => fogObjectGroup.CreateObjectName(b.id, b.feature.OID))
                                : cursor.Features.Where(feature => !GeometryUtils.IsNullOrEmpty(feature.Shape))
                                    .Select(feature => new { feature, id = fogElement.GetRowValue<string>(feature, fogElement.Fields.FaceIDField.InternalName) })
                                    .Select(b => fogObjectGroup.CreateObjectName(b.id, b.feature.OID));
                            foreach (IFOGObjectName foundName in foundNames)
                            {
                                if (!string.IsNullOrEmpty(fogParentElementName))
                                {
                                    IFogGroupObjectNamesList parentObjectNames = objectNameSelection.GetAllFromGroup(fogParentElementName);
                                    IFOGObjectName parentObjectName = parentObjectNames?.Get(foundName.ID);
                                    if (parentObjectName != null)
                                    {
                                        parentObjectNames.Remove(parentObjectName);
                                    }
                                }
                                objectNameSelection.Add(foundName);
                                // The count includes names whose parent entry was just removed, so
                                // it is the number of hits and not the net growth of the
                                // selection.
                                result++;
                            }
                        }
                        // Frees the COM filter once the cursor has been disposed.
                        CommonUtils.ReleaseComObject(filter);
                    }
                    catch (Exception)
                    {
                        // The exception is reported and not rethrown, so one faulty layer does not
                        // stop the search of the other groups.
                        CommonUtils.ShowErrorMessage(null, $"Error: item {fogElement.DBName} is not slectable");
                    }
                }
            }
            return result;
        }
        #endregion

        #endregion
    }

    #endregion
}
