/*
 * Runs an abstract map tool for manual source area assignment, on top of a dialog strategy and the
 * map's feature selection. OnStarted initializes through the subclass hooks and creates the
 * dialog. It then reselects the components already listed and drops those whose IDs no longer
 * exist, and subscribes to editor events. Each finished selection goes to a fresh
 * SelectionInterpreter. It turns the selection into sources, or passes it to the subclass's target
 * interpreter. Assign validates, asks for confirmation when assigned targets have errors, and runs
 * the ManualAssigner inside a workspace edit operation. MapSelection raises IgnoreSelectionEvents
 * while it changes the selection, so that OnSelectionChanged does not answer the tool's own
 * changes with ClearAll.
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
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Network.Selection;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Catchment.Assignment.Manual.Ui
{
  /// <summary>
  /// Subclasses supply the target selection interpreter, the assignment domain factory and
  /// CustomInitialize. They also set the protected properties that the base class dereferences
  /// without null checks.
  /// </summary>
  public abstract class FogManualSourceAreaAssignmentGui : IFogManualAssignmentGui
  {
    #region Constructors

    /// <summary>
    /// Wires the dialog's buttons to this tool: assign goes to Assign, cancel to Deactivate, clear
    /// to ClearAll, and a node click to FlashFeature.
    /// </summary>
    protected FogManualSourceAreaAssignmentGui(IBelnoTra extension)
    {
      m_extension     = extension;
      m_appContext    = new ApplicationContext(m_extension.Application);
      AssignmentToolImpl = null;
      Validator       = new FogManualAssignmentValidator();
      m_dialogStrategy = new ResilientManualAssignmentDialogStrategy
                         {
                           Context = m_appContext,
                           AssignClick = Assign,
                           CancelClick = Deactivate,
                           ClearClick = ClearAll,
                           NodeClick = FlashFeature
                         };
      m_mapSelection = new MapSelection(m_appContext);
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Taken from the dialog strategy only when the dialog is first created in
    /// GetOrCreateAssignDialog, so it stays null until then.
    /// </summary>
    public IManualAssignmentSourceComponentCollection AssignmentSources { get; private set; } 

    #endregion

    #region Protected Types

    /// <summary>
    /// Holds the subclass rule for turning a selection into assignment targets once the current
    /// strategy already has selected features. CreateMapSelectionInterpreter uses the instance as
    /// CreateTargetSelectionInterpreter returns it and sets none of its public properties.
    /// </summary>
    protected abstract class TargetComponentSelectionInterpreter
    {
      #region Protected Constructors

      protected TargetComponentSelectionInterpreter(ResilientManualAssignmentDialogStrategy dialogStrategy)
      {
        DialogStrategy = dialogStrategy;
      }

      #endregion

      #region Public Properties

      public IFogStructure                  Structure                 { get; set; }
      public IManualAssignmentSourceConstructor AssignmentSourceConstructor { get; set; }
      public IFogRunoffSourceAssignmentDomain AssignmentsDomain { get; set; }

      #endregion

      #region Protected Properties

      /// <summary>
      /// These pass-through properties read the dialog strategy on every access, so they always
      /// reflect the dialog's current strategy, collection and window.
      /// </summary>
      protected IFogManualAssignmentStrategy CurrentAssignmentStrategy =>
        DialogStrategy.CurrentAssignmentStrategy;

      protected IManualAssignmentSourceComponentCollection AssignmentSources =>
        DialogStrategy.AssignmentSources;

      protected IWin32Window Hwnd => DialogStrategy.Hwnd;

      #endregion

      #region Public Methods

      /// <summary>
      /// Called by SelectionInterpreter.ReadAssignmentsFromSelection, after which every assignment
      /// target is reselected on the map.
      /// </summary>
      public abstract void AddSelectionAsNewAssignmentTarget(IGeometry selection);

      #endregion

      #region Private Properties

      private ResilientManualAssignmentDialogStrategy DialogStrategy { get; }

      #endregion
    }

    #endregion

    #region Protected Methods

    protected abstract TargetComponentSelectionInterpreter CreateTargetSelectionInterpreter();

    /// <summary>
    /// Called lazily by SynchronizeDialogContentWithDatabase and ClearAssignmentCollection, only
    /// while AssignmentsDomain is still null.
    /// </summary>
    protected abstract IFogRunoffSourceAssignmentDomain CreateNewAssignmentDomain();

    /// <summary>
    /// Runs first in Initialize, before ManualAssigner.Initialize and AssignmentConfiguration are
    /// used. Both must therefore be non-null when it returns.
    /// </summary>
    protected abstract void CustomInitialize();

    #endregion

    #region Protected types

    /// <summary>
    /// Makes every selection change of the tool inside try/finally blocks that set
    /// IgnoreSelectionEvents. The flag is reset even when selecting throws.
    /// </summary>
    protected class MapSelection
    {
      #region  Local Data

      /// <summary>
      /// Command identifier handed to ExecuteCommand by ClearAll.
      /// </summary>
      private const string CLEAR_SELECTION_COMMAND = "{37C833F3-DBFD-11D1-AA7E-00C04FA37860}";

      #endregion

      #region Constructors

      public MapSelection(ApplicationContext context)
      {
        Context = context;
      }

      #endregion

      #region Properties

      public bool IgnoreSelectionEvents { get; private set; } 
      private ApplicationContext Context { get; }

      #endregion

      public void ClearAll()
      {
        Context.ExecuteCommand(CLEAR_SELECTION_COMMAND);
      }

      /// <summary>
      /// Clears the layer selection of the strategy's element and of each target element, then
      /// fires one selection-changed event so the map updates. A null strategy still fires the
      /// event.
      /// </summary>
      public void ClearSelectionForAssignments(IFogManualAssignmentStrategy assignmentStrategy)
      {
        IgnoreSelectionEvents = true;
        try
        {
          if (assignmentStrategy != null)
          {
            ClearSelection(assignmentStrategy.Element);
            foreach (IFogAssignTargetClass target in assignmentStrategy.Targets)
              ClearSelection(target.Element);
          }

          Context.DefaultMapContext.FireSelectionChangedEvent();
        }
        finally
        {
          IgnoreSelectionEvents = false;
        }
      }

      /// <summary>
      /// An element that is null, or whose layer is not an IFeatureSelection, is left alone.
      /// </summary>
      private static void ClearSelection(IFogElement element)
      {
        (element?.ESRIFeatureLayer as IFeatureSelection)?.Clear();
      }

      /// <summary>
      /// Adds features to the selection by element name and ID without clearing the selection on
      /// other layers. The overload below differs only in how it lists the element names.
      /// </summary>
      public void RestoreMapSelection(IFogStructure structure, FogNamedHashsets<string> groupedItemIds)
      {
        IgnoreSelectionEvents = true;
        try
        {
          new MapFeaturesSelector
          {
            Structure = structure,
            Map = Context.DefaultMapContext,
            AllElementNames = groupedItemIds.Names,
            ClearSelectionAmongOtherLayers = false
          }.SelectMapFeaturesByElementNames(groupedItemIds);
        }
        finally
        {
          IgnoreSelectionEvents = false;
        }
      }
      
      /// <summary>
      /// Each grouping's key is an element internal name and its values are the IDs to select in
      /// that element.
      /// </summary>
      public void RestoreMapSelection(IFogStructure structure, IEnumerable<IGrouping<string, string>> groupedItemIds)
      {
        IgnoreSelectionEvents = true;
        try
        {
          new MapFeaturesSelector
          {
            Structure = structure,
            Map = Context.DefaultMapContext,
            AllElementNames = groupedItemIds.Select(group => group.Key).ToList(),
            ClearSelectionAmongOtherLayers = false
          }.SelectMapFeaturesByElementNames(groupedItemIds);
        }
        finally
        {
          IgnoreSelectionEvents = false;
        }
      }

      /// <summary>
      /// Wraps the IDs in a new single-entry set keyed by the element's internal name. Since the
      /// set is freshly built, the name cannot already be in it.
      /// </summary>
      public void SelectAndRefreshByObjectId(IFogElement element, IEnumerable<string> objectIds)
      {
        FogNamedHashsets<string> groupedItemIds = new FogNamedHashsets<string>();
        groupedItemIds.AddSetKnowToBeNew(element.InternalName, objectIds.ToArray());
        RestoreMapSelection(element.Structure, groupedItemIds);
      }
    }

    #endregion

    /// <summary>
    /// Built anew for every map selection by CreateMapSelectionInterpreter. It keeps the outer
    /// tool's constructor, domain, structure and map selection as they were at creation, and reads
    /// the strategy and source collection live through the dialog.
    /// </summary>
    protected class SelectionInterpreter
    {
      public SelectionInterpreter(ResilientManualAssignmentDialogStrategy dialogStrategy)
      {
        DialogStrategy = dialogStrategy;
      }

      #region Interpretation of map selection as manual component input

      private ResilientManualAssignmentDialogStrategy DialogStrategy { get; }

      #endregion

      #region Assignment target collection

      public IManualAssignmentSourceConstructor AssignmentSourceConstructor { get; set; }

      public FogManualSourceAreaAssignmentGui.TargetComponentSelectionInterpreter TargetSelectionInterpreter { get; set; }

      #endregion

      public IFogRunoffSourceAssignmentDomain AssignmentsDomain { get;set; }

      /// <summary>
      /// Shows the dialog first, then returns if there is no current strategy or it has no element.
      /// While the strategy has no selected features, the selection yields sources. Once sources
      /// are selected, further selections are given to the target interpreter.
      /// </summary>
      public void ReadAssignmentsFromSelection(IGeometry selection)
      {
        DialogStrategy.ShowFormIfHidden();
        IFogManualAssignmentStrategy assignmentStrategy = CurrentAssignmentStrategy;
        if (assignmentStrategy?.Element == null)
          return;
        using (new WaitCursorHelper().Start(false))
        {
          if (!assignmentStrategy.HasSelectedFeatures())
            ReadSourceComponentsBySelection(selection);
          else
            TargetSelectionInterpreter.AddSelectionAsNewAssignmentTarget(selection);
          // Reselects every target of every source, so after each addition the map shows the
          // complete current assignment.
          SelectAllAssignmentTargets();
        }
      }

      #region Private Properties

      private IFogManualAssignmentStrategy CurrentAssignmentStrategy =>
        DialogStrategy.CurrentAssignmentStrategy;

      private IManualAssignmentSourceComponentCollection AssignmentSources =>
        DialogStrategy.AssignmentSources;

      public MapSelection MapSelection { get; set; }
      public IFogStructure Structure { get; set; }

      #endregion

      #region Building Source Component - Part of interpretation

      private void ReadSourceComponentsBySelection(IGeometry selection)
      {
        // CursorOptions.All is passed so the strategy reads the selected rows through its feature
        // data query.
        IEnumerable<ISimplifiedRowName> sourceNames = CurrentAssignmentStrategy.GetFeatureData(selection, CursorOptions.All);
        ReadSourceComponentsByIds(sourceNames);
      }

      public void ReadSourceComponentsByIds(IEnumerable<ISimplifiedRowName> sourceNames)
      {
        // An empty result changes neither the domain, the collection nor the map.
        if (!sourceNames.Any())
          return;

        var assignmentStrategy = CurrentAssignmentStrategy;
        // The IDs are appended to the domain under the element's internal name before the sources
        // are built, because ConstructAssignmentSource receives that domain.
        AssignmentsDomain.AppendParticipants(assignmentStrategy.Element.InternalName, sourceNames.Select(sourceName => sourceName.Id).ToArray());

        var newAssignmentSources = sourceNames.Select(sourceName => AssignmentSourceConstructor
            .ConstructAssignmentSource(assignmentStrategy, sourceName, AssignmentsDomain)).ToList();
        AssignmentSources.AddRange(newAssignmentSources);

        // The selection covers all sources with a non-empty ID, not only the new ones. With two
        // listed and three added, five IDs are selected on the strategy's element.
        IEnumerable<string> alreadyExistingSources = AssignmentSources.Where(sourceAssignment =>
            !String.IsNullOrEmpty(sourceAssignment.ID))
          .Select(sourceAssignment => sourceAssignment.ID);

        MapSelection.SelectAndRefreshByObjectId(assignmentStrategy.Element, alreadyExistingSources);
      }

      #endregion

      #region Selection of all targets

      private void SelectAllAssignmentTargets()
      {
        // Flattens all targets and groups their IDs by element name. For example, targets A/1, A/2
        // and B/7 give groups A:{1,2} and B:{7}.
        MapSelection.RestoreMapSelection(Structure, AssignmentSources.SelectMany(source => source.AssignmentTargets)
          .GroupBy(target => target.Element.InternalName, target => target.ID));
      }

      #endregion
    }

    #region Local Data

    /// <summary>
    /// Command identifier that Deactivate looks up to make it the current tool.
    /// </summary>
    private const string SELECT_TOOL = "{C22579D1-BC17-11D0-8667-0000F8751720}";
    private readonly IBelnoTra m_extension;
    protected ApplicationContext m_appContext;
    protected readonly ResilientManualAssignmentDialogStrategy m_dialogStrategy;
    private readonly MapSelection m_mapSelection;
    #endregion

    #region Public Properties

    public IFogManualAssignmentToolImpl AssignmentToolImpl { get; }


    protected FogManualAssignmentValidator Validator { get; set; }
    protected IManualAssignmentSourceConstructor AssignmentSourceConstructor { get; set; }
    #endregion

    #region Public Methods

    public IFogManualAssignmentStrategy CurrentAssignmentStrategy => m_dialogStrategy.CurrentAssignmentStrategy;
    protected IFogRunoffSourceAssignmentDomain AssignmentsDomain { get; set; }

    protected IFogManualAssignmentConfiguration AssignmentConfiguration { get; set; }

    protected FogManualAssigner ManualAssigner { get; set; }

    /// <summary>
    /// Null while the repository has no current project.
    /// </summary>
    protected IFogStructure Structure => Project?.Structure;
    private IFogProject Project => m_extension.ProjectRepository.CurrentProject;

    protected IWin32Window Hwnd => m_dialogStrategy.Hwnd;

    #endregion

    #region Implementation of ICommandTask

    /// <summary>
    /// Does nothing when already active. Initialize needs the subclass setup, and the dialog must
    /// exist before CheckExistingAssimentGroupsAndRestoreSelection reads AssignmentSources.
    /// Handlers are registered last, so each start pairs with one unregister.
    /// </summary>
    public void OnStarted()
    {
      if (IsToolActive)
        return;

      IsToolActive = true;
      m_mapSelection.ClearAll();
      Initialize();
      GetOrCreateAssignDialog();
      m_dialogStrategy.ShowFormIfHidden();
      CheckExistingAssimentGroupsAndRestoreSelection();
      RegisterGlobalEventHandlers();
    }

    private void GetOrCreateAssignDialog()
    {
      // The dialog is created once. Later starts reuse it together with the same AssignmentSources
      // collection.
      if (!m_dialogStrategy.IsDialogRequiresCreation) 
        return;

      m_dialogStrategy.CreateAssignDialog();
      AssignmentSources = m_dialogStrategy.AssignmentSources;
    }


    /// <summary>
    /// Unhooks the editor events but leaves the dialog open and its contents in place.
    /// </summary>
    public bool OnStoped()
    {
      IsToolActive = false;
      UnRegisterGlobalEventHandlers();
      return true;
    }

    public bool IsEnabled()
    {
      return true;
    }

    public void OnStartSelect()
    {
    }

    public void OnBreakSelect()
    {
    }

    public void OnStopSelect(IGeometry selection)
    {
      // A new interpreter is built for each selection so it gets the current domain and structure.
      CreateMapSelectionInterpreter().ReadAssignmentsFromSelection(selection);
    }

    private SelectionInterpreter CreateMapSelectionInterpreter()
    {
      return new SelectionInterpreter(m_dialogStrategy)
             {
               AssignmentSourceConstructor = AssignmentSourceConstructor,
               MapSelection = m_mapSelection,
               TargetSelectionInterpreter = CreateTargetSelectionInterpreter(),
               Structure = Structure,
               AssignmentsDomain = AssignmentsDomain
             };
    }

    public void OnKeyDown(int keyCode, int shift)
    {
      // Escape clears and Return assigns. Other keys and the shift state are ignored.
      if (keyCode == (int)Keys.Escape)
        ClearAll();
      else if (keyCode == (int)Keys.Return)
        Assign();
    }

    public void OnKeyUp(int keyCode, int shift)
    {
    }

    public void OnMouseDown(int button, int shift, int x, int y)
    {
    }

    public void OnMouseMove(int button, int shift, int x, int y)
    {
    }

    public void OnMouseUp(int button, int shift, int x, int y)
    {
    }

    /// <summary>
    /// Drops the dialog and its contents when the project changes. IsToolActive is left unchanged.
    /// </summary>
    public void OnCurrentProjectChanged()
    {
      UnRegisterGlobalEventHandlers();
      m_dialogStrategy.CloseDialog();
      AssignmentSources?.Clear();
    }

    /// <summary>
    /// Clearing is skipped while the tool is inactive, because ClearAll needs the dialog's
    /// collection.
    /// </summary>
    public void Reset()
    {
      if (IsToolActive)
        ClearAll();
    }

    protected void Deactivate()
    {
      if (!IsToolActive)
        return;
      try
      {
        // Switches the application to the select tool. A failure is only traced, not rethrown.
        m_appContext.CurrentTool = m_appContext.GetCommandItem(SELECT_TOOL);
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine(ex);
      }
    }

    private void RegisterGlobalEventHandlers()
    {
      // Exceptions while subscribing or unsubscribing are traced and swallowed.
      try
      {
        IFogEditorEvents editorEvents = m_extension.Editor.EditorEvents;
        editorEvents.OnSelectionChanged += OnSelectionChanged;
        editorEvents.BeforeStopEditing += 
          EditorEvents_BeforeStopEditing;
        editorEvents.OnUndo += 
          EditorEvents_OnUndoRedo;
        editorEvents.OnRedo += 
          EditorEvents_OnUndoRedo;
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine(ex);
      }
    }

    private void UnRegisterGlobalEventHandlers()
    {
      try
      {
        IFogEditorEvents editorEvents = m_extension.Editor.EditorEvents;
        editorEvents.OnSelectionChanged -= OnSelectionChanged;
        editorEvents.BeforeStopEditing -= EditorEvents_BeforeStopEditing;
        editorEvents.OnUndo -= EditorEvents_OnUndoRedo;
        editorEvents.OnRedo -= EditorEvents_OnUndoRedo;
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine(ex);
      }
    }

    /// <summary>
    /// On a save, pending assignments are written first, while editing is still running. After that
    /// the tool tears down and marks itself inactive whether or not the edits are saved.
    /// </summary>
    private void EditorEvents_BeforeStopEditing(bool save)
    {
      if (save)
        Assign();
      UnRegisterGlobalEventHandlers();
      m_dialogStrategy.CloseDialog();
      AssignmentSources?.Clear();
      IsToolActive = false;
    }

    private void EditorEvents_OnUndoRedo()
    {
      // Undo and redo can change assignment rows, so the dialog is rebuilt from the database.
      SynchronizeDialogContentWithDatabase();
    }

    private void OnSelectionChanged()
    {
      // Any selection change made outside MapSelection's guarded calls discards the whole pending
      // assignment.
      if (IsToolActive && !m_mapSelection.IgnoreSelectionEvents)
        ClearAll();
    }

    

    #endregion

    #region Private Properties
    /// <summary>
    /// Text of the confirmation Assign asks for when assigned targets have errors. Subclasses may
    /// override it.
    /// </summary>
    protected virtual string Message => Resources.MANUAL_ASSIGNMENT_SAVING_CONFIRMATION_IF_WARNINGS;
    protected bool IsToolActive { get; private set; }

    #endregion

    #region Private Methods

    /// <summary>
    /// Reselects every component still listed in the dialog. It then narrows the ID set to IDs
    /// missing from their feature classes and removes matching sources. Example: sources A:{1,2}
    /// where row 2 was deleted leave A:{2}, so source 2 is dropped.
    /// </summary>
    private void CheckExistingAssimentGroupsAndRestoreSelection()
    {
      FogNamedHashsets<string> ids = GetAllItemsInvolvedInManualAssignment();
      if (ids.Count == 0)
        return;
      m_mapSelection.RestoreMapSelection(Structure, ids);
      RemoveAllExistingIdsFromSet(ids);
      RemoveAssignmentEntitiesCorrespondingToIds(ids);
    }

    private FogNamedHashsets<string> GetAllItemsInvolvedInManualAssignment()
    {
      var ids = new FogNamedHashsets<string>();

      // The delegate is declared as null first so the lambda can call itself. It recurses into the
      // targets of each source.
      Action<IManualAssignmentComponentCollection> func = null;
      func = sourceComponents => 
      {
        foreach (IManualAssignmentComponent sourceComponent in sourceComponents)
        {
          ids.AddItem(sourceComponent.Element.InternalName, sourceComponent.ID);
          var assignment = sourceComponent as IManualAssignmentSource;
          if (assignment != null)
            func(assignment.AssignmentTargets);
        }
      };

      func(AssignmentSources);
      return ids;
    }
    
    /// <summary>
    /// Removes the actual existing IDs from the set, s.t. only the not existing ones remain.
    /// The only way to find out if an ID exists is to fire a FeatureClass query and check if data are returned.
    /// </summary>
    private void RemoveAllExistingIdsFromSet(FogNamedHashsets<string> ids)
    {
      // One filter is reused for every class. Its sub fields and where clause are overwritten per
      // class, and it is released once after the loop.
      IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
      foreach (string objectClassName in ids.Names)
      {
        List<string> currentIdsAsList = ids[objectClassName].ToList();
        // Skipping empty sets avoids querying with an empty ID list.
        if (!currentIdsAsList.Any())
          continue;
        IFogElement tempElement = Structure[objectClassName];

        filter.SubFields = FogQueryConstructor.MakeFieldsList(tempElement, true, false, tempElement.Fields.IDFieldName);
        filter.WhereClause = FogQueryConstructor.IdFieldInList(tempElement.Fields.IDField.ESRIName, currentIdsAsList);

        using (FOGCursor cursor = FOGCursor.MakeSearchCursor(tempElement.ESRIFeatureClass, filter, true))
        {
          foreach (IRow row in cursor.Rows)
          {
            // Only non-empty values found in the database are removed, so the set keeps just the
            // missing IDs.
            string idValue = tempElement.GetRowValue<string>(row, tempElement.Fields.IDFieldName);
            if (!String.IsNullOrEmpty(idValue))
              ids.RemoveItem(objectClassName, idValue);
          }
        }
      }
      CommonUtils.ReleaseComObject(filter);
    }

    private void RemoveAssignmentEntitiesCorrespondingToIds(FogNamedHashsets<string> ids)
    {
      if (ids.Count == 0)
        return;
      // Matches on element internal name plus ID, so equal IDs in different elements are not
      // confused.
      AssignmentSources.RemoveAllWhere(sourceComponent => ids.ContainsItem(sourceComponent.Element.InternalName, sourceComponent.ID));
    }

    /// <summary>
    /// Clears the layer selections, then redraws only the selection phase over the current extent.
    /// It then gives subclasses a refresh hook and empties the dialog collection and the domain. It
    /// needs the dialog to exist, because AssignmentSources is used without a null check.
    /// </summary>
    public void ClearAll()
    {
      IActiveView activeView = m_appContext.ActiveView;
      m_mapSelection.ClearSelectionForAssignments(CurrentAssignmentStrategy);
      activeView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, activeView.Extent);
      DoCustomRefresh();
      AssignmentSources.Clear();
      ClearAssignmentCollection();
    }

    protected virtual void DoCustomRefresh()
    {
    }

    /// <summary>
    /// With nothing listed it only clears. Otherwise validation runs and the dialog's warnings are
    /// updated before the user is asked, so the question refers to visible warnings.
    /// </summary>
    public void Assign()
    {
      if (!AssignmentSources.Any())
      {
        ClearAll();
        return;
      }

      Validate();
      m_dialogStrategy.UpdateAllWarnings();

      // Answering No returns without clearing, so the user can correct the listed assignments.
      if (CheckExistingErrors(AssignmentSources) && DialogResult.No == CommonUtils
            .ShowMessage(Hwnd, Message,
              Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
        return;

      // The assigner and the resync run inside one edit operation on the structure's workspace.
      // Any exception aborts the whole operation and shows the error. ClearAll runs afterwards on
      // success and on failure alike.
      FogWorkspaceEditingOperation operation = FogWorkspaceEditingOperation
        .Create(Structure.Workspace);
      try
      {
        using (new WaitCursorHelper().Start(false))
        {
          operation.StartEditing();
          ManualAssigner.AssignmentDomain = AssignmentsDomain;
          ManualAssigner.Assign();
          SynchronizeDialogContentWithDatabase();
          operation.StopEditing(Resources.MANUAL_ASSIGNMENT_OPERATION);
        }
      }
      catch (Exception ex)
      {
        operation.AbortEditing();
        CommonUtils.ShowErrorMessage(Hwnd, ex.ToString());
      }
      ClearAll();
    }

    private void Validate()
    {
      // The validator is handed the current collection and strategy on every call, since both can
      // change between assigns.
      Validator.AssignmentSources = AssignmentSources;
      Validator.CurrentAssignmentStrategy = CurrentAssignmentStrategy;
      Validator.ValidateNewAssignments();
    }

    /// <summary>
    /// Walks sources into their targets and stops at the first target that is assigned and has
    /// errors. Unassigned targets with errors, and components that are neither sources nor targets,
    /// do not count.
    /// </summary>
    private static bool CheckExistingErrors(IEnumerable<IManualAssignmentComponent> assignmentSources)
    {
      foreach (IManualAssignmentComponent sourceComponent in assignmentSources)
      {
        var sourceAssignment = sourceComponent as IManualAssignmentSource;
        if (sourceAssignment != null)
        {
          if (CheckExistingErrors(sourceAssignment.AssignmentTargets))
            return true;
          continue;
        }

        var targetAssignment = sourceComponent as IManualAssignmentTarget;
        if (targetAssignment?.Assignment.IsAssigned == true &&
            targetAssignment.Errors.Count > 0)
          return true;
      }
      return false;
    }

    private void FlashFeature(IManualAssignmentComponent assignmentComponent)
    {
      try
      {
        IFogElement element = assignmentComponent.Element;
        // Looks the feature up by the face ID field equal to the component ID, and only the first
        // matching row is used.
        IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty,
          FogQueryConstructor.FieldEquals(element.Fields.FaceIDField.ESRIName, assignmentComponent.ID));
        IFeatureClass featureClass = element.ESRIFeatureClass;
        using (FOGCursor cursor = FOGCursor.MakeSearchCursor(featureClass, filter, true))
        {
          if (cursor.GetNext())
          {
            // An empty geometry or a missing layer produces a warning instead of a flash. Any
            // exception is swallowed silently, so a failed lookup shows nothing.
            if (GeometryUtils.IsNullOrEmpty(cursor.CurrentFeature.Shape))
              CommonUtils.ShowWarningMessage(Project.OwnerHWnd, Resources.ITEM_TO_FLASH_HAS_EMPTY_GEOMETRY);
            else
            {
              var layer = element.ESRIFeatureLayer;
              if (layer != null)
                m_appContext.DefaultMapContext.FlashFeature(layer, cursor.CurrentFeature);
              else
                CommonUtils.ShowWarningMessage(Project.OwnerHWnd,
                  string.Format(Resources.LAYER_FOR_FEATURE_CLASS_NOT_AVAILABLE, featureClass.AliasName));
            }
          }
        }
        CommonUtils.ReleaseComObject(filter);
      }
      catch (Exception)
      {
        
      }
    }

    public void Initialize()
    {
      CustomInitialize();
      ManualAssigner.Initialize();
      // The configuration is loaded only while it has no area assignment groups, so later starts
      // reuse what was loaded.
      if (AssignmentConfiguration.AreaAssignmentGroups.Count == 0)
        AssignmentConfiguration.Load();
      m_dialogStrategy.AssignmentConfiguration = AssignmentConfiguration;
      ClearAssignmentCollection();
    }

    /// <summary>
    /// The current sources' row names are captured before the collection is cleared, because they
    /// are the only input for the rebuild. The domain is reset, and a fresh interpreter then reads
    /// the same rows again. Three listed sources are rebuilt as three sources from the current
    /// database state.
    /// </summary>
    protected void SynchronizeDialogContentWithDatabase()
    {
      if (AssignmentsDomain == null)
        AssignmentsDomain = CreateNewAssignmentDomain();
      else
        AssignmentsDomain.Clear();

      List<ISimplifiedRowName> currentAssignmentSources = 
        AssignmentSources.Select(source => source.Name).ToList();
      AssignmentSources.Clear();
      m_mapSelection.ClearAll();
      CreateMapSelectionInterpreter().ReadSourceComponentsByIds(currentAssignmentSources);
    }

    /// <summary>
    /// Creates the domain on first use and otherwise clears it in place, so the same instance is
    /// kept across resets.
    /// </summary>
    protected void ClearAssignmentCollection()
    {
      if (AssignmentsDomain == null)
        AssignmentsDomain = CreateNewAssignmentDomain();
      else
        AssignmentsDomain.Clear();
    }

    #endregion
  }
}
