/*
 * Specializes the shared source-areas engine for HystemExtran7 projects. The constructor plugs
 * HE7-specific model, editor, connection strategy and assignment helpers into the base class. Most
 * public commands follow the same sequence: show a parameters dialog, run a worker under an ArcMap
 * progress dialog, refresh the map layers it touched, then report warnings or failures. OnChange
 * and OnDelete keep connection lines in step with an edited or deleted feature. Features of the
 * "Bauwerk" dataset are handled both as connection sources and as connection targets. The engine
 * instance holds the current manual-assignment source type and a lazily built connection-geometry
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Construction;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Calculation;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.Catchment.Division;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;
using FOG.Project.HystemExtran7.Utils;
using FOG.Project.Objects.Row;
using FogHeInterfaces;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.SpecificObjects.PointSource;
using FOG.Project.HystemExtran7.SpecificObjects.VirtualArea;

namespace FOG.Project.HystemExtran7.Catchment
{
  internal sealed class He7CatchmentEngine : FogSourceAreasEngine, IHe7CatchmentEngine
  {
    private readonly He7PointRunoffSourceCreator m_pointRunoffSourceCreator;
    private readonly He7VirtualAreaCreator m_virtualAreaCreator;
    private readonly ConnectionGeometryConstructorFactory m_connectionGeometryConstructorFactory;
    /// <summary>
    /// Starts as DWF. Every write through CurrentManualAssignmentSourceType raises
    /// ManualAssignmetSourceTypeChanged.
    /// </summary>
    private ManualAssignmentSourceType m_currentManualAssignmentSourceType = ManualAssignmentSourceType.DWF;
    /// <summary>
    /// Dataset name that OnChange and OnDelete compare against. A feature from this dataset also
    /// gets its target-side connection lines rebuilt or deleted.
    /// </summary>
    private readonly string m_bauwerkeDbName;
    /// <summary>
    /// Cap passed to the warning form. When a calculation returns more warnings than this, the form
    /// also shows a message with the real total.
    /// </summary>
    private const int MAX_MESSAGE_LINES_COUNT = 200;

    /// <summary>
    /// Order matters here. CatchmentModel is set first because the inlet-id resetter below reads it
    /// through the casting property. The editor and resetter are initialized before they are
    /// published through the base properties.
    /// </summary>
    public He7CatchmentEngine(IFogProject project)
      : base(project, new[] { "Catchment" })
    {
      CatchmentModel = new He7CatchmentModel();
      var catchmentEditor = new He7CatchmentEditor { CurrentProject = project };
      catchmentEditor.Initialize();
      CatchmentEditor = catchmentEditor;
      ConnectionStrategy = new He7ConnectionStrategy(Structure);
      ConnectionPointParent = "Pipe";
      ConnectionPointAssignedItemDetector = new He7ConnectionPointAssignedItemDetector(m_extension);
      CustomManualAssignment = new Assign.Manual.He7ManualAssignmentGui(m_extension);
      SingleConnectionPointGeometryBuilder = new He7SingleConnectionGeometryBuilder();
      var incompatibleInletIdResetter = new He7IncompatibleInletIdResetter { Structure = Structure, CatchmentModel = CatchmentModel };
      incompatibleInletIdResetter.Initialize();
      IncompatibleInletIdResetter = incompatibleInletIdResetter;
      m_pointRunoffSourceCreator = new He7PointRunoffSourceCreator { Project = project };
      m_virtualAreaCreator = new He7VirtualAreaCreator(project);
      m_connectionGeometryConstructorFactory = new ConnectionGeometryConstructorFactory(Structure);
      m_bauwerkeDbName = "Bauwerk";
    }

    /// <summary>
    /// Hides the base property and casts on every read. If the base model were replaced by a type
    /// that is not IHe7CatchmentModel, the getter would throw. Only the constructor sets it.
    /// </summary>
    public new IHe7CatchmentModel CatchmentModel
    {
      get { return (IHe7CatchmentModel) base.CatchmentModel; }
      private set { base.CatchmentModel = value; }
    }


    #region IHe7CatchmentEngine Members

    /// <summary>
    /// Builds a point runoff source from the geometry with default construction parameters and
    /// returns whatever the creator returns.
    /// </summary>
    public int CreateSanitarySite(IGeometry geometry)
    {
      return m_pointRunoffSourceCreator.Create(geometry, new PointSourceConstructionParameters());
    }

    public int CreateVirtualArea(IGeometry geometry)
    {
      return m_virtualAreaCreator.Create(geometry, null, true);
    }

    public ManualAssignmentSourceType CurrentManualAssignmentSourceType
    {
      get { return m_currentManualAssignmentSourceType; }
      // The event fires even when the new value equals the old one, so listeners must tolerate
      // repeated notifications.
      set
      {
        m_currentManualAssignmentSourceType = value;
        if (ManualAssignmetSourceTypeChanged != null)
        {
          ManualAssignmetSourceTypeChanged(this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler ManualAssignmetSourceTypeChanged;

    /// <summary>
    /// A new writer is created per call, bound to the current Structure, so no writer state carries
    /// over between calls.
    /// </summary>
    public void WriteAssignment(IHe7ConstructedAreaRunoffSource area,
                                Interfaces.IFogRunoffAreaAssignment assignment)
    {
      new He7SingleAssignmentWriter { Structure = base.Structure }.AssignArea(area, assignment);
    }

    /// <summary>
    /// Same as WriteAssignment but for a batch: every area in the dictionary is written with its
    /// own assignment by one writer.
    /// </summary>
    public void WriteAssignments(Dictionary<IHe7ConstructedAreaRunoffSource, Interfaces.IFogRunoffAreaAssignment> areasWithAssignments)
    {
      new He7MultipleAssignmentsWriter { Structure = base.Structure }.
        AssignAreas(areasWithAssignments);
    }
    #endregion
  

    #region IFogSourceAreasEngine Members

    /// <summary>
    /// Returns silently when the workflow reports that it cannot build. The using block closes the
    /// progress dialog even if Build throws.
    /// </summary>
    public sealed override void BuildConnectionGeometries(string caption)
    {
      var workflow = new He7ConnectionGeometryBuilderWorkflow(base.Structure, caption);
      if (!workflow.CanBuild())
      {
        return;
      }

      using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(OwnerHWnd.Handle.ToInt32()))
      {
        workflow.Build(progressBar, OwnerHWnd);
      }
    }

    public override void OnAfterCatchmentsDeleted(IFogGroupObjectNamesList deletedNames)
    {
      // The base cleanup runs outside the try, so its exceptions propagate unwrapped. Only the
      // HE7-specific cleanup below is wrapped in FogCatchmentException.
      base.OnAfterCatchmentsDeleted(deletedNames);
      try
      {
        if (deletedNames == null || deletedNames.Count == 0)
        {
          return;
        }

        // All deleted names share one list group. Its name selects the area element whose group
        // items and catchment references are removed for these IDs.
        IFogElement areaElement = base.Structure[deletedNames.ListGroup.GroupName];
        string[] deletedIds = deletedNames.Select(deletedName => deletedName.ID).ToArray();
        var cleaner = new He7DependencyCleaner(base.Structure);
        cleaner.DeleteAllGroupItemsAndCatchmentReferences(areaElement, deletedIds);
      } 
      catch(Exception ex)
      {
        throw new FogCatchmentException(FOG.Common.Properties.Resources.ERROR_DELETING_AFTER_CATCHMENTS, ex);
      }
    }

    public override void AutomaticAssign()
    {
      var workflow = new He7AssignmentWorkflow(base.Structure, m_appContext);
      workflow.AutomaticAssign();
    }

    /// <summary>
    /// This is the interactive entry point. Aborted operations are shown as information, catchment
    /// errors as errors, and anything else through the generic handler, so nothing escapes to the
    /// caller. Cancelling the dialog ends quietly.
    /// </summary>
    public override void Calculate()
    {
      try
      {
        InitDatabaseMembers();
        CalculateGettingParametersFromDialog();
      }
      catch(OperationAbortedException ex)
      {
        m_appContext.ShowInfoMessage(ex.Message);
      }
      catch(FogCatchmentException ex)
      {
        m_appContext.ShowErrorMessage(ex.Message);
      }
      catch (Exception ex)
      {
        m_appContext.ShowUnknownErrorMessage(ex);
      }
    }

    /// <summary>
    /// Calculates without the dialog: "UseSelection" limits the calculation to the selected
    /// catchments; the other choices are the dialog's defaults.
    /// </summary>
    public override void Calculate(ISimpleParametersDictionary parameters)
    {
      object useSelection;
      // A missing dictionary or key means All. For example, {"UseSelection": true} gives Selected.
      // A stored value that is not a bool makes the cast throw, and this overload does not catch
      // it.
      bool selectedOnly = parameters != null && parameters.TryGetValue("UseSelection", out useSelection) && (bool)useSelection;
      InitDatabaseMembers();
      Calculate(new He7AreaCalculationParameters
      {
        CatchmentSet = selectedOnly ? ECatchmentSet.Selected : ECatchmentSet.All,
        ValidateGeometries = true
      });
    }

    /// <summary>
    /// The dialog is disposed before the calculation starts; only its Parameters object is carried
    /// forward.
    /// </summary>
    private void CalculateGettingParametersFromDialog()
    {
      IHe7AreaCalculationParameters parameters;
      using (var dlg = new He7AreaCalculationParametersDialog(Structure))
      {
        if (dlg.ShowDialog() != DialogResult.OK)
        {
          return;
        }

        parameters = dlg.Parameters;
      }

      Calculate(parameters);
    }

    /// <summary>
    /// The progress dialog is closed before any results are shown. The ConnectionLine layer is
    /// refreshed whether or not warnings came back.
    /// </summary>
    private void Calculate(IHe7AreaCalculationParameters parameters)
    {
      IFogSimpleMessages result;
      using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(OwnerHWnd.Handle.ToInt32()))
      {
        var factory = new He7AreaCalculatorFactory(Structure);
        result = factory.Create().Calculate(parameters, progressBar); 
      }

      IFeatureLayer layer = Structure["ConnectionLine"].ESRIFeatureLayer;
      if (layer != null)
      {
         m_appContext.DefaultMapContext.Refresh(layer);
      }

      // A null or empty result means no warnings, so no form is opened.
      if (result == null || result.Count <= 0)
      {
        return;
      }

      var dlgForm = new DetailedWarningForm();
      dlgForm.Buttons = MessageBoxButtons.OK;
      dlgForm.MaxMessageLinesCount = MAX_MESSAGE_LINES_COUNT;
      dlgForm.Warnings = result.ToList();
      using (dlgForm)
      {
        // For example, 350 warnings with the cap of 200 formats the template with 350 and 200. The
        // form itself receives all 350 and is limited to 200 lines.
        if (result.Count > MAX_MESSAGE_LINES_COUNT)
        {
          dlgForm.Message = string.Format(Resources.TOO_MANY_IMPORT_WARNINGS_TEMPLATE, result.Count,
                                          MAX_MESSAGE_LINES_COUNT);
        }

        dlgForm.ShowDialog(Structure.Project.OwnerHWnd);
      }
    }

    public override void Calculate(IRowBuffer catchmentRowBuffer, IFogElement catchmentElement)
    {

    }

    #endregion

    #region IHe7CatchmentEngine Members

    /// <summary>
    /// The form fills parametersDialogResult in place, and the same object is then handed to the
    /// assigner. Cancelling stops before any assignment happens.
    /// </summary>
    public void AssignRaingauges()
    {
      var parametersDialogResult = new RaingaugeAssignmentParameters();
      using (var form = new RaingaugeAssignmentForm(parametersDialogResult))
      {
        if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
        {
          return;
        }
      }
      
      RaingaugeAssignResult result;
      using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.ApplicationWnd.Handle.ToInt32()))
      {
        result = new RaingaugeAssigner(parametersDialogResult)
                                 {
                                     ProgressBar = progressBar,
                                     Structure = CurrentProject.Structure,
                                 }.Assign();
      }

      // Raingauges skipped because they share a position with another one are listed by Id,
      // comma-joined (for example "3,7"), in a single warning.
      if (result.NotIncludedAsDuplicated.Any())
      {
        string message = 
          string.Format(Resources.RAINGAUGES_AT_SAME_POSITION_NOT_USED_IN_ASSIGNMENTS_TEMPLATE,
                        string.Join(",", result.NotIncludedAsDuplicated.Select(p => p.Id)));
        m_appContext.ShowWarningMessage(message);
      }
    }

    protected override Dictionary<string, string[]> SplitCatchments(IFogRunoffSourceAreaType areaType,
                                                                    IPolycurve splittingGeometry)
    {
      // The cast requires the editor's shape densifier to be He7CatchmentShapeDensifier; any other
      // type throws here.
      var splitter = new He7CatchmentSplitter(areaType)
                      {
                        Structure = Structure,
                        CatchmentCreator = CatchmentCreator,
                        CatchmentShapeDensifier = (He7CatchmentShapeDensifier) base.CatchmentEditor.ShapeDensifier,
                        ProjectSettings = CurrentProject.SettingsManager.ProjectSettings
                      };
      // The result maps element names to the IDs of the catchments the split produced.
      // OnSplitCatchmentsSucceeded reads its "Bauwerk" entry.
      return splitter.SplitCatchments(splittingGeometry);
    }

    protected override FogConnectionPointsConstructor CreateConnectionPointsConstructor()
    {
      return new HeConnectionPointsConstructor
                        {
                          Structure = Structure
                        };
    }


    /// <summary>
    /// Works only on the current selection. It throws NotApplicableDataException before any dialog
    /// if the catchment layer is missing or nothing is selected.
    /// </summary>
    public void CreateNewHousingEstate()
    {
      IFogElement catchmentElement = Structure["Catchment"];
      if (catchmentElement.ESRIFeatureLayer == null || !catchmentElement.ESRIFeatureLayer.HasNotEmptySelection())
      {
        throw new NotApplicableDataException(Resources.NO_CATCHMENTS_ARE_SELECTED);
      }


      He7HousingEstateConstructionParameters parameters;
      using (var dialog = new He7NewHousingEstateDialog(Structure))
      {
        if (dialog.ShowDialog(OwnerHWnd) != DialogResult.OK)
        {
          return;
        }

        parameters = dialog.ConstructionParameters;
      }

      new He7NewHousingEstateConstructor
      {
        Structure = Structure,
        ConstructionParameters = parameters
      }.ConstructForSelectedCatchments();
    }

    /// <summary>
    /// Only the layer's existence is required. Whether a selection exists is recorded in the
    /// parameters handed to the dialog, and the dialog's edited copy is read back after OK.
    /// </summary>
    public void FillStormCatchmentsWithAreas()
    {
      IFogElement catchmentElement = Structure["Catchment"];
      if (catchmentElement.ESRIFeatureLayer == null)
      {
        throw new NotApplicableDataException(Resources.NO_CATCHMENTS_ARE_SELECTED);
      }

      var fillParameters = new He7CatchmentsFillingParameters
      {
        HasCatchmentSelection = catchmentElement.ESRIFeatureLayer.HasNotEmptySelection()
      };
      var fillingDialog = new FillCatchmentsDialog(base.Structure);
      fillingDialog.Parameters = fillParameters;
      using (fillingDialog)
      {
        if (fillingDialog.ShowDialog(OwnerHWnd) != DialogResult.OK)
        {
          return;
        }

        fillParameters = fillingDialog.Parameters;
      }

      IScratchWorkspaceFactory scratchWorkspaceFactory = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory();
      var fillerWithAreas = new He7CatchmentFillerWithAreas(new CatchmentIntersectionConstructorFactory(),
                                                            scratchWorkspaceFactory)
                            {
                              Structure = base.Structure,
                              Parameters = fillParameters
                            };

      if (fillParameters.UseCurrentMapExtentOnly)
      {
        // The map extent is projected into the catchment feature class's spatial reference before
        // it limits the fill.
        fillerWithAreas.DomainExtent = m_appContext.DefaultMapContext.Extent.CopyAndProject(catchmentElement.ESRIFeatureClass);
      }

      He7CatchmentFillReport report;
      using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.ApplicationWnd.Handle.ToInt32()))
      {
        fillerWithAreas.ProgressBar = progressBar;
        report = fillerWithAreas.Fill();
      }
      ILayer layerToRefresh = null;
      // Only the layer matching the filled area type is refreshed. An unknown type throws here,
      // after the fill has already run.
      switch (fillParameters.FillingAreaType)
      {
        case He7CatchmentFillingAreaType.Building:
          layerToRefresh = Structure["Building"].ESRIFeatureLayer;
          break;
        case He7CatchmentFillingAreaType.Road:
          layerToRefresh = Structure["Road"].ESRIFeatureLayer;
          break;
        case He7CatchmentFillingAreaType.Green:
          layerToRefresh = Structure["Green"].ESRIFeatureLayer;
          break;
        case He7CatchmentFillingAreaType.Water:
          layerToRefresh = Structure["Water"].ESRIFeatureLayer;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
      if (layerToRefresh != null)
      {
        m_appContext.DefaultMapContext.Refresh(layerToRefresh);
      }
      
      // The report dialog appears only on failure; a successful fill finishes without a message.
      if (!report.IsSuccess)
      {
        var dlg = new DetailedReportDialog {Message = report.ToReportText()};
        using (dlg)
        {
          dlg.ShowDialog(m_appContext.ApplicationWnd);
        }
      }
    }

    public void DivideSiteAreasOnCatchmentBorder()
    {
      He7SiteAreaDividerByElementParameters parameters;
      using (var dlg = new He7DivideSiteAreasByCatchmentDialog(Structure))
      {
        if (dlg.ShowDialog(CurrentProject.OwnerHWnd) != DialogResult.OK)
        {
          return;
        }

        parameters = dlg.Parameters;
      }

      He7SiteAreaDividerByElement divider;
      using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.ApplicationWnd.Handle.ToInt32()))
      {
        divider = new He7SiteAreaDividerByElement
                  {
                    Structure = Structure,
                    ProgressBar = progressBar,
                    Parameters = parameters,
                    Caption = Resources.DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_OPERATION
                  };
        if (parameters.UseCurrentMapExtent)
        {
          // Unlike the fill command, the extent is copied without reprojection.
          divider.DomainExtent = m_appContext.DefaultMapContext.Extent.CreateCopy();
        }
        
        divider.DivideAreas();
      }

      // The divider records whether overlapping dividing elements took part; that case is reported
      // as a warning after the division completes.
      if (divider.IsDividedByOverlappingDevisionElements)
      {
        m_appContext.ShowWarningMessage(Resources.SITE_AREAS_WERE_DIVIDED_BY_OVERLAPPING_CATCHMENTS);
      }
      // Only elements the divider reports as updated and that have a layer in the map are
      // refreshed.
      foreach (var element in
        divider.UpdatedElements.Where(element => element.ESRIFeatureLayer != null))
      {
        m_appContext.DefaultMapContext.Refresh(element.ESRIFeatureLayer);
      }
    }

    /// <summary>
    /// Forwards to He7AreaCreator with null as the third argument.
    /// </summary>
    public static string GetDefaultRunoffParameters(IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> defaultParametersDataset, IFogElement areaElement)
    {
      return He7AreaCreator.GetDefaultRunoffParameters(defaultParametersDataset, areaElement, null);
    }

    /// <summary>
    /// Exact, case-sensitive comparison of internal names. "Bauwerk" and the catchment elements are
    /// not in this set.
    /// </summary>
    public static bool IsStormSiteAreaElement(IFogElement areaElement)
    {
      return areaElement.InternalName == "Building" ||
             areaElement.InternalName == "Road" ||
             areaElement.InternalName == "Green" ||
             areaElement.InternalName == "Water" ||
             areaElement.InternalName == "VirtualArea";
    }

    /// <summary>
    /// Breaks the connections of the site areas of the element that intersect the geometry.
    /// </summary>
    public void BreakSiteConnections(IFogElement siteElement, IGeometry geometry)
    {
      // The selector limits the broken connections to features of siteElement that intersect the
      // geometry.
      new He7RunoffSourceConnectionBreakingStrategy { Structure = Structure }
        .BreakSiteConnections(siteElement, new He7RunoffSourceFeaturesSelectorByIntersection(siteElement, geometry));
    }

    /// <summary>
    /// Each call returns a new indicator bound to the "Catchment" element; the sanitary variant
    /// below binds to "SanitaryCatchment".
    /// </summary>
    public IHe7AreaIntersectingCatchmentIndicator CreateCatchmentIntersectionIndicator()
    {
      return new He7AreaIntersectingCatchmentIndicator(Structure["Catchment"]);
    }

    public IHe7AreaIntersectingCatchmentIndicator CreateSanitaryCatchmentIntersectionIndicator()
    {
      return new He7AreaIntersectingCatchmentIndicator(Structure["SanitaryCatchment"]);
    }

    #endregion

    #region Exported protected methods

    /// <summary>
    /// Connections leaving the deleted objects are always removed. For the "Bauwerk" element,
    /// connections ending at them are removed as well.
    /// </summary>
    protected override void DeleteCatchments(IFogElement areaElement,
                                             params string[] catchmentIds)
    {
      var connectionLineBuilder = new He7ConnectionLineBuilder(base.Structure);
      connectionLineBuilder.DeleteAllConnectionsForSourceObjects(areaElement, catchmentIds);

      if (areaElement.InternalName != "Bauwerk") return;
      connectionLineBuilder.DeleteAllConnectionsForTargetObjects(areaElement, catchmentIds);
    }

    #endregion

    #region Exported private methods

    /// <summary>
    /// Features without an OID and rows of non-feature classes are ignored. Any failure is shown as
    /// an error message rather than rethrown.
    /// </summary>
    private void OnChange(IObject changedObject)
    {
      var clas = changedObject.Class as IFeatureClass;
      if (clas == null)
      {
        return;
      }

      if (!changedObject.HasOID)
      {
        return;
      }

      try
      {
        IFogElement virtualAreaElement = Structure["VirtualArea"];
       
        bool isVirtualAreaObject = (clas == virtualAreaElement.ESRIFeatureClass);
        // Connection lines are rebuilt only when the point moved or the polygon's centroid moved;
        // other edits leave them alone.
        if(CentroidHasChanged(changedObject))
        {
          if (isVirtualAreaObject)
          {
            // A fresh update cursor restricted to this OID writes VirtualLocation = false. The row
            // object passed in is not modified here.
            string whereClause = FogQueryConstructor.OidEquals(virtualAreaElement.ESRITable, changedObject.OID);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(virtualAreaElement, true, false, "VirtualLocation"), whereClause);
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(virtualAreaElement.ESRIFeatureClass, queryFilter))
            {
              if (cursor.GetNext())
              {
                virtualAreaElement.SetRowValue(cursor.CurrentRow, "VirtualLocation", false);
                cursor.UpdateCurrent();
              }
            }
          }

          var builder = new He7ConnectionLineBuilder(base.Structure);
          builder.BuildForSourceObject(clas, changedObject.OID);
          // The dataset name, not the element's internal name, decides whether target-side lines
          // are rebuilt too.
          if (((IDataset) clas).Name == m_bauwerkeDbName)
          {
            builder.BuildForTargetObject(clas, changedObject.OID);
          }
          builder.RefreshConnectionLayer(m_appContext);
        }

        if (isVirtualAreaObject)
        {
          var rowChanges = (IRowChanges)changedObject;
          int modelAreaIndex = virtualAreaElement.Fields.FindESRIIndex("ModelArea");
          int virtualLocationIndex          = virtualAreaElement.Fields.FindESRIIndex("VirtualLocation");
          int stormInletIDIndex             = virtualAreaElement.Fields.FindESRIIndex("StormInletID");
          // The virtual-area geometry is recomputed when any of ModelArea, VirtualLocation or
          // StormInletID differs from its original value, without considering size change.
          if (rowChanges.get_ValueChanged(modelAreaIndex) || rowChanges.get_ValueChanged(virtualLocationIndex) || rowChanges.get_ValueChanged(stormInletIDIndex))
          {
            new He7VirtualAreaGeometryUpdater(Structure).UpdateGeometryForVirtualAreaId(changedObject.OID, considerSizeChange: false);

            if (virtualAreaElement.ESRIFeatureLayer != null)
            {
              m_appContext.DefaultMapContext.Refresh(virtualAreaElement.ESRIFeatureLayer);
            }
          }
        }
      }
      catch(Exception ex)
      {
        m_appContext.ShowErrorMessage(ex.Message);
      }
    }

    /// <summary>
    /// Both shapes are cast to feature interfaces, so the object must be a feature. Points compare
    /// directly; polygons compare their centroids. Any other geometry type reports no change. A
    /// reshape that keeps the centroid in place returns false.
    /// </summary>
    private bool CentroidHasChanged(IObject changedObject)
    {
      IGeometry originalGeom = ((IFeatureChanges) changedObject).OriginalShape;
      IGeometry curGeom = ((IFeature) changedObject).Shape;
      switch (originalGeom.GeometryType)
      {
        case esriGeometryType.esriGeometryPoint:
          var originalPoint = (IPoint) originalGeom;
          var curPoint = (IPoint)curGeom;
          return originalPoint.Compare(curPoint) != 0;
        case esriGeometryType.esriGeometryPolygon:
          IPoint centroidOriginal = He7SafeAreaCentroidProvider.GetCentroid(originalGeom);
          IPoint centroidNow = He7SafeAreaCentroidProvider.GetCentroid(curGeom);
          return centroidOriginal.Compare(centroidNow) != 0;
        }
      return false;
    }

    /// <summary>
    /// Mirrors OnChange: source-side connections are always deleted, and target-side ones only for
    /// the "Bauwerk" dataset. Errors are shown, not thrown.
    /// </summary>
    private void OnDelete(IObject changedObject)
    {
      var clas = changedObject.Class as IFeatureClass;
      if (clas == null)
      {
        return;
      }

      if (!changedObject.HasOID)
      {
        return;
      }

      try
      {
        var builder = new He7ConnectionLineBuilder(base.Structure);
        builder.DeleteAllConnectionsForSourceObject(clas, changedObject.OID);
        if (((IDataset) clas).Name == m_bauwerkeDbName)
        {
          builder.DeleteAllConnectionsForTargetObject(clas, changedObject.OID);
        }
      }
      catch (Exception ex)
      {
        m_appContext.ShowErrorMessage(ex.Message);
      }

    }
    #endregion

    #region FogSourceAreasEngine Members
    /// <summary>
    /// A null feature, or one whose table matches no element, yields empty parameters.
    /// </summary>
    public override IFogAreaConstructionParameters GetCatchmentParameters(IFeature catchmentFeature)
    {
      IFogAreaConstructionParameters parameters = new FogAreaConstructionParameters();

      if (catchmentFeature != null)
      {
        string databaseName = ((IDataset) catchmentFeature.Table).Name;
        IFogElement catchmentElement = base.Structure.GetElementByDatabaseName(databaseName);
        if(catchmentElement != null)
        {
          if (parameters.CustomValues == null)
          {
            // The partial buffer is keyed by the feature's value in the element's ID field.
            parameters.CustomValues = new FogPartialRowBuffer(
              new FOG.Project.ExportImport.Core.StringUniqueRowId()
                        {
                          Id = catchmentElement.GetRowValue<string>(catchmentFeature, catchmentElement.Fields.IDFieldName )
                        });
          }
          // Copies every field the element maps to a real column (index zero or more) that the
          // buffer does not already define.
          foreach (IFogField field in catchmentElement.Fields)
          {
            if (parameters.CustomValues.IsUndefined(field.ESRIIndex) && field.ESRIIndex >= 0)
            {
              parameters.CustomValues[field.ESRIIndex] = catchmentFeature.GetRowValue(field.ESRIIndex);
            }
          }
        }
      }

      return parameters;
    }
    public IHe7SingleConnectionGeometryBuilder SingleConnectionPointGeometryBuilder { get; private set; }
    public IHe7IncompatibleInletIdResetter IncompatibleInletIdResetter { get; private set; }
    public override bool CanSplitFeatures
    {
      // Splitting is allowed exactly when the editor's cutter can cut out.
      get { return CatchmentEditor.Cutter.CanCutOut; }
    }

    public IGeometry CreateConnectionGeometry(IGeometry connectionPointGeometry, IGeometry catchmentOrSiteGeometry)
    {
      // The first call creates the geometry constructor; later calls reuse it.
      return m_connectionGeometryConstructorFactory.Instance.CreateConnectionGeometry(connectionPointGeometry, catchmentOrSiteGeometry);
    }

    /// <summary>
    /// Modal opens the element's editor as a dialog; otherwise it is shown modelessly. Both use the
    /// application window as owner.
    /// </summary>
    public override void ShowCatchment(string elementName, int oid, bool modal)
    {
      if (modal)
      {
        base.Structure.Editors.ShowDialog(m_appContext.ApplicationWnd, elementName, oid);
      }
      else
      {
        base.Structure.Editors.Show(m_appContext.ApplicationWnd, elementName, oid);
      }
    }
    #endregion

    protected override void OnSplitCatchmentsSucceeded(IFogRunoffSourceAreaType areaType, Dictionary<string, string[]> catchmentElementWithIDs)
    {
      // Acts only when the split concerned "Bauwerk" and the result contains "Bauwerk" IDs; an
      // empty ID list returns without opening a cursor.
      if (areaType.Element.InternalName == "Bauwerk" && catchmentElementWithIDs.ContainsKey("Bauwerk"))
      {
        string[] catchmentIds = catchmentElementWithIDs["Bauwerk"];
        if (!catchmentIds.Any())
        {
          return;
        }

        IFogElement areaElement = Structure["Bauwerk"];
        // Rows are matched on the "Name" field against the new IDs. Each matching row gets
        // HatRealeGeometrie = true, written back row by row.
        string whereClause = FogQueryConstructor.IdFieldInList(areaElement, "Name", catchmentIds);
        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
        using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(areaElement.ESRITable, queryFilter))
        {
          foreach (IRow currentRow in cursor.Rows)
          {
            areaElement.SetRowValue(currentRow, "HatRealeGeometrie", true);
            cursor.UpdateCurrent();
          }
        }
      }
    }

    #region Nested Classes

    /// <summary>
    /// Holds the structure and builds one FogConnectionLineGeometryConstructor on first access,
    /// then returns that same instance.
    /// </summary>
    private class ConnectionGeometryConstructorFactory
    {
      private readonly IFogStructure m_structure;
      private FogConnectionLineGeometryConstructor m_connectionGeometryConstructor;

      public ConnectionGeometryConstructorFactory(IFogStructure structure)
      {
        m_structure = structure;
      }

      public FogConnectionLineGeometryConstructor Instance
      {
        get { return m_connectionGeometryConstructor ?? (m_connectionGeometryConstructor = new FogConnectionLineGeometryConstructor(m_structure)); }
      }
    }

    #endregion

  }
}
