/*
 * An identify tool that finds the project objects under a click or a dragged rectangle and opens
 * an editor for them. OnClicked starts a rectangle selection and switches the longitudinal profile
 * dialog to selection mode; OnDeactivate breaks off the selection and sets the dialog to
 * SplitCommentFace mode. OnStopSelect turns the finished geometry into a search area and collects
 * matching objects, group by group, into an object name selection through
 * PopulateObjectNameSelection. Manholes and pipes take priority: a single hit in either group
 * stops the search and opens that object directly. Several results are shown in a list dialog from
 * which the user picks one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Identify
{
    [Guid("56A1E79B-7262-41fb-9F54-1ABFDA1D761B")]
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    [ProgId("FOG.Extension.Network.ObjectInfoTool")]
    public sealed class ObjectInfoTool : FogMxTool
    {
        /// <summary>
        /// These constants repeat the values given in the ProgId and Guid attributes above.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Network.ObjectInfoTool";
        public const string GUID = "56A1E79B-7262-41fb-9F54-1ABFDA1D761B";

        public ObjectInfoTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "FOG.Extension.Network.Design.res.ObjectInfoTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_ObjectInfoTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.OBJECT_INFO_TOOL);
        }

        protected override void OnClicked()
        {
            // A new rectangle selection is started each time the tool is activated; the finished
            // geometry is handled in OnStopSelect.
            m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);

            try
            {
                // Any failure while reaching the profile window is swallowed, so the tool still
                // activates when no longitudinal section editor is available.
                IDockableWindow ttt = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
                if (ttt != null)
                {

                    ((ILongitudalProfileDialog)ttt.UserData).Mode = FogChartToolCode.Sel;
                }
            }
            catch (Exception)
            {

            }
        }

        public override bool OnDeactivate()
        {
            if (m_mapSelection != null)
            {
                // BreakSelect ends any rectangle selection still in progress before the reference
                // is dropped.
                m_mapSelection.BreakSelect();
                m_mapSelection = null;
            }

            try
            {   
                if (CurrentProject != null)
                {
                    IDockableWindow ttt = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
                    if (ttt != null)
                    {

                        ((ILongitudalProfileDialog)ttt.UserData).Mode = FogChartToolCode.SplitCommentFace;
                    }
                }
            }
            catch (Exception)
            {

            }
            
            return base.OnDeactivate();
        }

        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                if (CurrentProject != null)
                {
                    IEnvelope env = selection.Envelope;
                    // A selection with zero width and positive height is ignored. A selection with
                    // zero height and positive width does not match either test and is searched as
                    // drawn.
                    if (env.Width == 0 && env.Height > 0)
                        return;
                    if (env.Width == 0 && env.Height > 0)
                        return;
                    IGeometry searchGeometry;
                    // A plain click becomes a circle 7 pixels in radius, converted to map units by
                    // comparing the map X of screen pixels 0 and 7. For example, if those pixels
                    // map to X values 100.0 and 103.5, the radius is 3.5. For a zero-size envelope
                    // the upper-left corner is the click point.
                    if (env.Width == 0 && env.Height == 0)
                    {
                        double tolerance = 7;
                        double realTolerance = Math.Abs(Context.DefaultMapContext.GetMapPointFromMouseCoord(0, 0).X - Context.DefaultMapContext.GetMapPointFromMouseCoord((int)tolerance, 0).X);
                        searchGeometry = ((ITopologicalOperator)selection.Envelope.UpperLeft).Buffer(realTolerance);
                    }
                    else
                    {
                        searchGeometry = selection;
                    }

                    // The search geometry is calibrated against the manholes spatial reference,
                    // and PopulateObjectNameSelection then projects a copy into each element's own
                    // reference.
                    GeometryUtils.Calibrate(searchGeometry, CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRISpatialReference);

                    // -1 means the group has not been searched yet; after a search each variable
                    // holds the number of features found.
                    int manholeFeaturesCnt = -1;
                    int pipeFeaturesCnt = -1;

                    // When this list is null, every object group is searched; otherwise only
                    // groups whose names appear in the list.
                    var identifiableLayers = CurrentProject.Structure.IdentifiableLayerCases.SelectedList;
                    IFOGObjectNameSelection objectNameSelection = new FOGObjectNameSelection();

                    // The query is deferred, so it is enumerated again, from the current groups,
                    // when savableObjectGroups is built below.
                    var objectGroups = identifiableLayers == null ?
                        CurrentProject.Structure.ObjectGroupFactory.Groups.Select(objectGroup => objectGroup) :
                        CurrentProject.Structure.ObjectGroupFactory.Groups.Where(objectGroup => identifiableLayers.Contains(objectGroup.GroupName));

                    foreach (IFogObjectGroup objectGroup in objectGroups)
                    {
                        // Child groups are searched with their parent group name, so a child
                        // object replaces the parent object that has the same ID.
                        int i = PopulateObjectNameSelection(searchGeometry, objectNameSelection, objectGroup.GroupName, objectGroup.ParentGroupName);
                        if (objectGroup.GroupName == StructureConstants.Manholes.ELEMENT_NAME)
                        {
                            manholeFeaturesCnt = i;
                            // Exactly one manhole ends the search at once, whatever the later
                            // groups hold.
                            if (i == 1)
                                break;
                        }
                        if (objectGroup.GroupName == StructureConstants.Pipes.ELEMENT_NAME)
                        {
                            pipeFeaturesCnt = i;
                            // Exactly one pipe ends the search only after the manholes group has
                            // been searched. For example, manholes searched with 0 hits and pipes
                            // with 1 stops here; a single pipe found before manholes were searched
                            // does not.
                            if ((i == 1) && (manholeFeaturesCnt >= 0))
                                break;
                        }
                    }

                    string[] catchmentElementNames = CurrentProject.Structure.Catchment.FOGCatchmentElementNames;
                    // When neither priority group produced a single hit, the search is widened to
                    // group-editable elements and catchment elements.
                    if ((manholeFeaturesCnt != 1) && (pipeFeaturesCnt != 1))
                    {
                        // Elements must exist, allow group editing, have no entries in the
                        // selection yet and not be catchment elements, because catchments are
                        // searched separately below.
                        var savableObjectGroups = objectGroups.Select(objectGroup => new { objectGroup, fogElement = CurrentProject.Structure[objectGroup.GroupName] }).
                            Where(e => e.fogElement != null && e.fogElement.IsAllowGroupEditing &&
                                       objectNameSelection.GetAllFromGroup(e.fogElement.InternalName) == null && !catchmentElementNames.Contains(e.fogElement.InternalName));

                        var groupedElements = savableObjectGroups.Select(e => e.fogElement);
                        foreach (IFogElement groupedElement in groupedElements)
                        {

                            // No parent name is passed, so these searches never remove parent
                            // objects.
                            PopulateObjectNameSelection(searchGeometry, objectNameSelection, groupedElement.InternalName, null);
                        }

                        // Catchment elements are limited by the identifiable layer list in the
                        // same way as object groups.
                        var catchmentElements = identifiableLayers != null
                                                    ? catchmentElementNames.Where(
                                                        catchmentElementName =>
                                                        identifiableLayers.Contains(catchmentElementName))
                                                    : catchmentElementNames;
                        foreach (string catchmentElementName in catchmentElements)
                        {
                            this.PopulateObjectNameSelection(searchGeometry, objectNameSelection, catchmentElementName,
                                                             null);
                            if (CurrentProject.ProjectType == ProjectTypes.Drainage)
                            {
                                // This lookup runs only in drainage projects, and only while
                                // nothing at all has been selected and the catchment group holds
                                // no object with ID "MainD".
                                if (objectNameSelection.GroupNames.Count == 0)
                                {
                                    IFogGroupObjectNamesList allFromGroup = objectNameSelection.GetAllFromGroup(catchmentElementName);

                                    if (allFromGroup == null || allFromGroup.Get("MainD") == null)
                                    {
                                        IFogElement catchmentElement = CurrentProject.Structure[catchmentElementName];
                                        // The workspace supplies its own name for UPPER, so the
                                        // filter reads like UPPER(field)='MAIND' and matches the
                                        // face ID in any letter case.
                                        ISQLSyntax sqlSyntax = (ISQLSyntax)CurrentProject.Structure.Workspace;
                                        string name = sqlSyntax.GetFunctionName(esriSQLFunctionName.esriSQL_UPPER);
                                        IQueryFilter filter =
                                                GdbUtils.CreateQueryFilter(
                                                    FOGCursor.MakeFieldsList(catchmentElement, true, false, catchmentElement.Fields.FaceIDFieldName),
                                                    string.Format("{0}({1})='{2}'", name, catchmentElement.Fields.FaceIDField.ESRIName,
                                                                  "MainD".ToUpper()));

                                        using (FOGCursor cursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRITable, filter, true))
                                        {
                                            // Only the first matching row is added, even if
                                            // several rows share that face ID.
                                            if (cursor.GetNext())
                                            {
                                                string id =
                                                    (string)
                                                    GdbUtils.GetRowValue(cursor.CurrentRow,
                                                                         catchmentElement.Fields.FaceIDField.ESRIIndex);

                                                IFOGObjectName objectName = catchmentElement.FogObjectGroup.CreateObjectName(id, cursor.CurrentRow.OID);
                                                objectNameSelection.Add(objectName);
                                            }
                                        }
                                        CommonUtils.ReleaseComObject(filter);
                                    }
                                }
                            }
                        }
                    }


                    if (objectNameSelection.GroupNames.Count > 0)
                    {
                        // A single object in a single group opens its editor directly, without the
                        // list dialog.
                        if (objectNameSelection.GroupNames.Count == 1)
                        {
                            string fogGroupName = objectNameSelection.GroupNames[0];
                            IFogGroupObjectNamesList allFromGroup = objectNameSelection.GetAllFromGroup(fogGroupName);
                            if (allFromGroup.Count == 1)
                            {
                                CurrentProject.Structure.Editors.Show(null, fogGroupName, allFromGroup[0].OID);
                                return;
                            }
                        }
                        // A single manhole hit is opened even when other groups also returned
                        // objects.
                        if (manholeFeaturesCnt == 1)
                        {
                            IFogGroupObjectNamesList allFromManhole = objectNameSelection.GetAllFromGroup(StructureConstants.Manholes.ELEMENT_NAME);
                            IFOGObjectName objectName = allFromManhole[0];
                            CurrentProject.Structure.Editors.Show(null, StructureConstants.Manholes.ELEMENT_NAME, objectName.OID);
                            return;
                        }
                        if (pipeFeaturesCnt == 1)
                        {
                            IFogGroupObjectNamesList allFromManhole = objectNameSelection.GetAllFromGroup(StructureConstants.Pipes.ELEMENT_NAME);
                            IFOGObjectName objectName = allFromManhole[0];
                            CurrentProject.Structure.Editors.Show(null, StructureConstants.Pipes.ELEMENT_NAME, objectName.OID);
                            return;
                        }

                        // In any other case every collected object is listed, and an editor is
                        // opened only for the entry the user confirms with OK.
                        using (FOGIntermediateIdentifyForm objectListDialog = new FOGIntermediateIdentifyForm(CurrentProject, objectNameSelection))
                        {
                            if (objectListDialog.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                            {
                                Application.DoEvents();
                                // The editor opens only when the dialog returned a group name and
                                // an OID of 0 or more.
                                if (!string.IsNullOrEmpty(objectListDialog.SelectedGroupName) && objectListDialog.SelectedOid > -1)
                                    CurrentProject.Structure.Editors.Show(null, objectListDialog.SelectedGroupName, objectListDialog.SelectedOid);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the search or in opening an editor is shown with its full
                // exception text.
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Adds to the selection every feature of the named element that intersects the geometry,
        /// building each name from the element's ID field value and the feature OID, and returns
        /// how many it added. It returns 0 when the element is missing, has no object group or has
        /// no ID field. When a parent group name is given, each added object first removes the
        /// parent group's object with the same ID. If the query throws, it reports the element's
        /// DBName as not selectable and returns the count added so far.
        /// </summary>
        private int PopulateObjectNameSelection(IGeometry selectionGeometry, IFOGObjectNameSelection objectNameSelection, string fogElementName, string fogParentElementName)
        {
            int featuresCnt = 0;
            IFogElement fogElement = CurrentProject.Structure[fogElementName];
            if (fogElement != null)
            {
                IFogObjectGroup objectGroup = fogElement.FogObjectGroup;
                int idFieldIndex = fogElement.Fields.IDField.ESRIIndex;
                if (objectGroup != null && idFieldIndex > -1)
                {
                    try
                    {
                        //Clone geometry and project it
                        selectionGeometry = GeometryUtils.CreateCopy(selectionGeometry);
                        GeometryUtils.Project(selectionGeometry, fogElement.ESRISpatialReference);

                        ISpatialFilter filter = GdbUtils.CreateSpatialFilter(
                            FOGCursor.MakeFieldsList(fogElement, true, true, fogElement.Fields.IDFieldName),
                            string.Empty, selectionGeometry, fogElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

                        using (FOGCursor cursor = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureClass, filter, true))
                        {

                            IEnumerable<IFOGObjectName> objectNames;
                            // With a non-empty search geometry, features whose shape fails
                            // GeometryUtils.IsNullOrEmpty are left out; otherwise every returned
                            // feature is kept.
                            if (selectionGeometry != null && !GeometryUtils.IsNullOrEmpty(selectionGeometry))
                            {
                                objectNames = (from feature in cursor.Features
                                    where !GeometryUtils.IsNullOrEmpty(feature.Shape)
                                     let id = GdbUtils.GetRowValue(feature, idFieldIndex).ToString()
                                     select new { feature, id }).Select(e => objectGroup.CreateObjectName(e.id, e.feature.OID));
                            }
                            else
                            {
                                objectNames = (from feature in cursor.Features
                                    let id = GdbUtils.GetRowValue(feature, idFieldIndex).ToString()
                                    select new { feature, id }).Select(e => objectGroup.CreateObjectName(e.id, e.feature.OID));
                            }


                            foreach (IFOGObjectName objectName in objectNames)
                            {
                                if (!string.IsNullOrEmpty(fogParentElementName))
                                {
                                    IFogGroupObjectNamesList parentObjects =
                                        objectNameSelection.GetAllFromGroup(fogParentElementName);
                                    if (parentObjects != null)
                                    {
                                        IFOGObjectName parentObject = parentObjects.Get(objectName.ID);
                                        if (parentObject != null)
                                            parentObjects.Remove(parentObject);
                                    }
                                }

                                objectNameSelection.Add(objectName);
                                featuresCnt++;
                            }
                        }

                        // The filter is released after the cursor has been disposed.
                        CommonUtils.ReleaseComObject(filter);
                    }
                    catch (Exception)
                    {
                        CommonUtils.ShowErrorMessage(null, string.Format(Resources.ERROR_ITEM_NOT_SELECTABLE, fogElement.DBName));
                    }
                }
            }
            return featuresCnt;
        }
    }
}
