using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems;
using FOG.Project.HystemExtran7.GroupFiltering;
using System.Linq;
using FOG.Project.GUI.DataGrid;
using FOG.Interfaces;
using System.Collections.Generic;
using FOG.Project.GUI.RowProviderStrategies;
using ESRI.ArcGIS.Carto;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.GUI;
using FOG.Project.Network.Selection;
using FOG.Project.Network;
using FOG.Project.Objects.Row;
using FOG.Common.ArcGisSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
#region class He7GroupParametersControl

  /// <summary>
  /// Parameter control for He7 groups.
  /// </summary>
  internal class He7GroupParametersControl : FogParameterControl, IFogParameterControlHelpCode
  {

    #region constructors

    #region He7GroupParametersControl

    public He7GroupParametersControl()
    {
      InitializeComponent();

      m_groupItemsMinimized = false;
      m_groupItemsGroupBoxOriginalWidth = gbGroupItems.Width;
      m_originalWidth = Width;


      m_selectedElementsStrategy = new SelectedElementsStrategy { SelectionModificationControl = selectionModificationControl1 };
      m_selectedElementsStrategy.AddCheckboxBinding(chkBasinType, FogElementNames.Basin);
      m_selectedElementsStrategy.AddCheckboxBinding(chkSoakawayType, FogElementNames.Soakaway);
      m_selectedElementsStrategy.AddCheckboxBinding(chkHController, FogElementNames.HController);
      m_selectedElementsStrategy.AddCheckboxBinding(chkManholeType, FogElementNames.Manhole);
      m_selectedElementsStrategy.AddCheckboxBinding(chkOrificeType, FogElementNames.Orifice);
      m_selectedElementsStrategy.AddCheckboxBinding(chkOutletType, FogElementNames.Outlet);
      m_selectedElementsStrategy.AddCheckboxBinding(chkPointSourceType, FogElementNames.PointSource);
      m_selectedElementsStrategy.AddCheckboxBinding(chkPipeType, FogElementNames.Pipe);
      m_selectedElementsStrategy.AddCheckboxBinding(chkPumpType, FogElementNames.Pump);
      m_selectedElementsStrategy.AddCheckboxBinding(chkValveType, FogElementNames.Valve);
      m_selectedElementsStrategy.AddCheckboxBinding(chkQController, FogElementNames.QController);
      m_selectedElementsStrategy.AddCheckboxBinding(chkThrottleType, FogElementNames.Throttle);
      m_selectedElementsStrategy.AddCheckboxBinding(chkWeirType, FogElementNames.Weir);
      m_selectedElementsStrategy.AddCheckboxBinding(chkArea,
        FogElementNames.Catchment,
        FogElementNames.SanitaryCatchment,
        FogElementNames.Building,
        FogElementNames.Road,
        FogElementNames.Green,
        FogElementNames.Water,
        FogElementNames.VirtualArea,
        FogElementNames.ExternalAreas);
      m_selectedElementsStrategy.AddCheckboxBinding(chkStormwaterTreatment, FogElementNames.StormwaterTreatment);
      m_selectedElementsStrategy.AddCheckboxBinding(chkRaingauge, FogElementNames.Raingauge);
      m_selectedElementsStrategy.AddCheckboxBinding(chkStructure, "Bauwerk");

      m_selectedGroupItemsTableStrategy = new SelectedGroupItemsTableStrategy
      {
        DataGrid = dgvGroupItems,
      };
      m_selectedGroupItemsTableStrategy.BindToColumn(colContentElementType, listItem => listItem.ItemDatasetName, new FogSpecialObjectTableStringColumn());
      m_selectedGroupItemsTableStrategy.BindToColumn(colContentItemName, listItem => listItem.ItemId, new FogSpecialObjectTableStringColumn());

      m_statisticsTableStrategy = new GroupStatisticsStrategy
      {
        DataGrid = dgvGroupStatistics,
      };
      m_statisticsTableStrategy.BindToColumn(colStatisticsItemType, listItem => listItem.ItemDatasetName, new FogSpecialObjectTableStringColumn());
      m_statisticsTableStrategy.BindToColumn(colStatisticsAmount, listItem => listItem.Total, new FogSpecialObjectTableStringColumn());

      m_mediator = new He7GroupsDialogMediator(this) // should be after components initialization
      {
        ListMediator = new DatasetItemListMediator<IHe7Group>
        {
          AddButton = btnAdd,
          DeleteButton = btnDelete,
          RenameButton = btnRename,
          CopyButton = btnCopy,
          ItemsList = lbItems,
          FirstItemAutomaticSelectionDisabled = true,
          NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Group>
          {
            NewNameDialogText = Properties.Resources.INPUT_NEW_ITEM_NAME,
          },
        }
      };
      m_mediator.ItemControlsMediator = new FogDataItemControlMediator<IHe7Group>();
      m_mediator.ItemControlsMediator.BindTextBoxToProperty(txtName,
        (textbox, item) => { textbox.Text = item.ID; },
        (textbox, item) => { item.AssignId(textbox.Text); });
      m_mediator.ItemControlsMediator.BindTextBoxToProperty(txtDescription,
        (textbox, item) => { textbox.Text = item.Comments; },
        (textbox, item) => { item.Comments = textbox.Text; });

      m_editModeOnlyButtonMediator.AddButton(btnDeleteElements);
    }

    #endregion

    #endregion

    #region public properties

    #region Extension

    public IBelnoTra Extension { get; set; }

    #endregion

    #region SelectedGroups
    /// <summary>
    /// Gets the selected Groups.
    /// </summary>
    /// <value>The selected Groups.</value>
    public HashSet<string> SelectedGroups
    {
      get
      {
        if (m_mediator.CurrentItem != null)
        {
          return new HashSet<string> { m_mediator.CurrentItem.ID };
        }

        if (lbItems.SelectedItems.Count < 1)
        {
          return new HashSet<string>();
        }

        return new HashSet<string>(lbItems.SelectedItems.Cast<IHe7Group>().Select(g => g.ID));
      }
    }

    #region public void SelectGroup - method

    public void SelectGroup(string[] groups)
    {
      if (!(groups.Any()))
      {
        m_mediator.DefaultItemId = null;
        m_mediator.SelectDefaultItem();
        return;
      }

      if (groups.Length == 1)
      {
        m_mediator.DefaultItemId = groups[0];
        m_mediator.SelectDefaultItem();
        return;
      }

      var selectedIds = new HashSet<string>(groups);
      for (int i = 0; i < lbItems.Items.Count; i++)
      {
        var group = lbItems.Items[i] as IHe7Group;

        if (group == null || !selectedIds.Contains(group.ID))
        {
          lbItems.SetSelected(i, false);
        }
        else
        {
          lbItems.SetSelected(i, true);
        }
      }
    }

    #endregion

    #endregion

    #region SelectionMode

    public esriSelectionResultEnum SelectionMode { get; set; }

    #endregion

    #region SelectInversely

    public bool SelectInversely { get; set; }

    #endregion

    #region GroupItemsMinimized

    public bool GroupItemsMinimized
    {
      get
      {
        return m_groupItemsMinimized;
      }
    }

    #endregion

    #endregion

    #region private properties

    #region Dataset

    private IFogUniqueIdRowProviderDataset<IHe7Group> Dataset
    {
      get
      {
        return (ParameterSet as IHe7GroupParameterSet)?.Dataset;
      }
    }

    #endregion

    #region GroupItemDataset

    private He7GroupItemDataset GroupItemDataset
    {
      get
      {
        return (ParameterSet as IHe7GroupParameterSet)?.GroupItemDataset as He7GroupItemDataset;
      }
    }

    #endregion

    #region Structure

    private IFogStructure Structure => (ParameterSet as IHe7GroupParameterSet)?.Dataset.Element.Structure;

    #endregion

    #endregion

    #region public event handlers

    #region GroupItemChanged

    public delegate void GroupItemChangedEventHandler(object sender, GroupItemChangeEventArgs e);

    public event GroupItemChangedEventHandler GroupItemChanged;

    public class GroupItemChangeEventArgs : EventArgs
    {
      public GroupItemChangeEventArgs(string groupName)
      {
        this.GroupName = groupName;
      }

      public string GroupName { get; }
    }

    #endregion

    #region GroupItemRenamed

    public event RenameDatasetItemEventHandler GroupItemRenamed;

    #endregion

    #region GroupItemDeleted

    public event DeleteDatasetItemsEventHandler GroupItemDeleted;

    #endregion

    #endregion

    #region protected methods

    #region OnLoad

    protected override void OnLoad(EventArgs e)
    {
      try
      {
        base.OnLoad(e);
        if (Dataset == null)
        {
          return; // base class will make error message
        }

        m_appContext = new FOG.Common.ApplicationContext(Extension.Application);
        m_selectedElementsStrategy.Initialize();
        m_selectedGroupItemsTableStrategy.ParameterSet = ParameterSet;

        m_selectedGroupItemsTableStrategy.Initialize();
        m_statisticsTableStrategy.Initialize();
        GroupItemDataset.EditableItemsModified += OnGroupItemDatasetEditableItemsModified;
        m_mediator.DefaultItemId = DefaultItemId;
        m_mediator.Dataset = Dataset;
        m_mediator.MaxIdLength = ParameterSet.MaxIdLength;

        lbItems.ClearSelected();

        m_mediator.Initialize();

        UpdateCheckboxesEnabledState();
        UpdateMainControlsEnabledState();

        m_editModeOnlyButtonMediator.Initialize(Extension.Editor.EditorEvents);
        m_editModeOnlyButtonMediator.SetEnabledState(m_appContext.IsWorkspaceInEditState(this.Extension.ProjectRepository.CurrentProject.Structure.Workspace));
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      m_editModeOnlyButtonMediator.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #endregion

    #region private event handlers

    #region OnGroupItemDatasetEditableItemsModified

    private void OnGroupItemDatasetEditableItemsModified(object sender, EventArgs e)
    {
      UpdateStatistics();
    }

    #endregion

    #region UpdateStatistics

    private void UpdateStatistics()
    {
      var statisticsList = new BindingList<IHe7GroupStatisticsItem>(
        GroupItemDataset.EditableItems
        .WithoutDeletedItems()
        .GroupBy(group => group.ItemDatasetName, (datasetName, groupElements) =>
          (IHe7GroupStatisticsItem)new He7GroupStatisticsItem
          {
            ItemDatasetName = datasetName,
            Total = groupElements.Count(),
          })
        .ToList());

      m_statisticsTableStrategy.Values = statisticsList;
      m_statisticsTableStrategy.UpdateValues();
    }

    #endregion

    #region OnItemChanged

    private void OnItemChanged()
    {
      UpdateMainControlsEnabledState();
      UpdateSelectedCurvesList();
      UpdateStatistics();
      if (m_mediator.CurrentItem != null)
      {
        GroupItemChanged?.Invoke(this, new GroupItemChangeEventArgs(m_mediator.CurrentItem.ID));
      }
    }

    #endregion

    #region OnItemPropertyChanged

    private void OnItemPropertyChanged()
    {
      UpdateSelectedCurvesList();
    }

    #endregion

    #region OnItemRenamed

    private void OnItemRenamed(object sender, RenameDatasetItemEventArgs e)
    {
      GroupItemRenamed?.Invoke(sender, e);
   }

    #endregion

    #region OnItemDeleted

    private void OnItemDeleted(object sender, DeleteDatasetItemsEventArgs e)
    {
      GroupItemDeleted?.Invoke(sender, e);
    }

    #endregion

    #region UpdateSelectedCurvesList - method

    private void UpdateSelectedCurvesList()
    {
      m_selectedGroupItemsTableStrategy.CurrentItem = m_mediator.CurrentItem;
      m_selectedGroupItemsTableStrategy.UpdateValues();
    }

    #endregion

    #region SelectDefaultItem

    protected override void SelectDefaultItem()
    {
      m_mediator.DefaultItemId = DefaultItemId;
      m_mediator.SelectDefaultItem();
    }

    #endregion

    #region btnAddItems_Click

    private void btnAddItems_Click(object sender, EventArgs e)
    {
      AddRemoveItems(false);
    }

    #endregion

    #region btnRemove_Click

    private void btnRemove_Click(object sender, EventArgs e)
    {
      AddRemoveItems(true);
    }

    #endregion

    #region AddRemoveItems

    private void AddRemoveItems(bool remove)
    {
      try
      {
        GroupItemDataset.EditableItemsModified -= OnGroupItemDatasetEditableItemsModified;
        if (ParameterSet == null)
        {
          throw new InvalidOperationException("Parameter set does not exist");
        }

        using (var waitCursor = new WaitCursorHelper().Start(false))
        {
          var addStrategy = new He7AddSelectedItemsStrategy
          {
            UseMapSelection = chkAddSelection.Checked,
            CompleteNetworkSelection = chkAddWithConnectedItems.Checked,
            CompleteAreaSelection = chkAddWithConnectedAreas.Checked,
            CompleteRaingaugeSelection = chkAddWithConnectedAreas.Checked && chkRaingauge.Checked,
            SelectedElementNames = m_selectedElementsStrategy.GetSelectedElementNames(),
            AppContext = m_appContext,
            Structure = this.Extension.ProjectRepository.CurrentProject.Structure,
          };
          var selectedItems = addStrategy.AddItems();

          if (remove)
          {
            m_selectedGroupItemsTableStrategy.Remove(m_selectedGroupItemsTableStrategy.GetExistingGroupItems(selectedItems));
          }
          else
          {
            var selectedGroups = selectedItems.SelectMany(grouping => grouping)
              .Select(selectedItem =>
              {
                var newItem = GroupItemDataset.CreateNewItem();
                newItem.GroupId = m_mediator.CurrentItem.ID;
                newItem.ItemDatasetName = selectedItem.Element.DBName;
                newItem.ItemId = selectedItem.ID;
                return newItem;
              });

            m_selectedGroupItemsTableStrategy.AddItems(selectedGroups);
          }
        }
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
      finally
      {
        UpdateStatistics();
        GroupItemDataset.EditableItemsModified += OnGroupItemDatasetEditableItemsModified;
      }
    }

    #endregion

    #region btnDeleteFromGrup_Click

    private void btnDeleteFromGroup_Click(object sender, EventArgs e)
    {
      try
      {
        GroupItemDataset.EditableItemsModified -= OnGroupItemDatasetEditableItemsModified;

        m_selectedGroupItemsTableStrategy.RemoveSelected();
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
      finally
      {
        UpdateStatistics();
        GroupItemDataset.EditableItemsModified += OnGroupItemDatasetEditableItemsModified;
      }
    }

    #endregion

    #region btnCopyFromGroup_Click

    private void btnCopyFromGroup_Click(object sender, EventArgs e)
    {
      if (m_mediator.CurrentItem == null)
      {
        return;
      }

      try
      {
        var sanitaryCatchmentName = this.Extension.ProjectRepository.CurrentProject.Structure["SanitaryCatchment"].DisplayName;

        Dictionary<string, string> internalNameByDbName = new Dictionary<string, string>();
        foreach (var element in this.Extension.ProjectRepository.CurrentProject.Structure.Elements)
        {
          internalNameByDbName[element.DBName] = element.InternalName;
        }

        var typeDictionary = FogElementToHeTypeMapping.HeTypeByFogElementName;

        var elementsToCopy = m_selectedGroupItemsTableStrategy.GetEditableItemsWithoutDeletedItems();

        var text = new StringBuilder();

        foreach (var groupItem in elementsToCopy)
        {
          var itemDbName = groupItem.ItemDatasetName;
          var itemName = internalNameByDbName[itemDbName];
          var itemId = groupItem.ItemId;

          var type = typeDictionary[itemName];
          if (type == null)
            continue;

          var className = EvdaniaObjektDO.GetResourceString(type.Name + "_ClassName");
          if (className == null || itemId == null)
            continue;

          text.AppendLine("\"" + className + "\"" + "\t" + "\"" + itemId + "\"");
        }

        System.Windows.Forms.Clipboard.SetText(text.ToString());
      }
      catch (Exception ex)
      {
        CommonUtils.ShowErrorMessage(this, ex.Message);
      }
    }

    #endregion

    #region btnInsertToGroup_Click

    private void btnInsertToGroup_Click(object sender, EventArgs e)
    {
      if (m_mediator.CurrentItem == null)
      {
        return;
      }

      try
      {
        GroupItemDataset.EditableItemsModified -= OnGroupItemDatasetEditableItemsModified;

        var message = InsertGroupItemsFromClipboardUnsafe();

        if (!string.IsNullOrEmpty(message))
        {
          CommonUtils.ShowInfoMessage(this, message);
        }
      }
      catch (Exception ex)
      {
        CommonUtils.ShowErrorMessage(this, ex.Message);
      }
      finally
      {
        UpdateStatistics();
        GroupItemDataset.EditableItemsModified += OnGroupItemDatasetEditableItemsModified;
      }      
    }

    private string InsertGroupItemsFromClipboardUnsafe()
    {
      var lines = System.Windows.Forms.Clipboard.GetText().Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
      if (!lines.Any())
        return null;

      var sanitaryCatchment = this.Extension.ProjectRepository.CurrentProject.Structure["SanitaryCatchment"];
      
      var newItems = new List<IHe7GroupItem>();

      var notExistingElementsEncountered = false;
      var enclosedDataPresent = lines[0].StartsWith("\"");

      var typeDictionary = FogElementToHeTypeMapping.HeTypeByFogElementName;

      Dictionary<Type, List<string>> elementNameByType = new Dictionary<Type, List<string>>();
      foreach (var pair in typeDictionary)
      {
        if (pair.Value == null)
          continue;

        if (!elementNameByType.ContainsKey(pair.Value))
        {
          elementNameByType[pair.Value] = new List<string>();
        }
        elementNameByType[pair.Value].Add(pair.Key);
      }

      foreach (var line in lines)
      {
        if (line == string.Empty)
          continue;

        var texts = line.Split('\t');
        if (texts.Length < 2)
        {
          throw new Exception(Properties.Resources.FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT);
        }

        var tokenType = enclosedDataPresent ?
          GetStringFromStringEnclosedByQuotationMarks(texts[0])
          : texts[0];
        var itemId = enclosedDataPresent ?
          GetStringFromStringEnclosedByQuotationMarks(texts[1])
          : texts[1];

        if (tokenType == sanitaryCatchment.DisplayName)
        {
          var catchmentItem = GroupItemDataset.CreateNewItem();
          catchmentItem.ItemDatasetName = sanitaryCatchment.DBName;
          catchmentItem.ItemId = itemId;
          catchmentItem.GroupId = m_mediator.CurrentItem.ID;
          newItems.Add(catchmentItem);

          continue;
        }

        Type elementType = null;
        foreach (var type in typeDictionary.Values.Where(t=>t!=null))
        {
          var name = EvdaniaObjektDO.GetResourceString(type.Name + "_ClassName");
          if (name == tokenType)
          {
            elementType = type;
            break;
          }
        }

        if (elementType == null)
        {
          throw new Exception(Properties.Resources.FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT);
        }

        // Find element name - single
        string elementName = null;
        int totalItemsCount = 0;
        foreach (var candidateElementName in elementNameByType[elementType])
        {
          var elem = this.Extension.ProjectRepository.CurrentProject.Structure[candidateElementName];
          var query = FogQueryConstructor.FieldEquals(elem, elem.Fields.IDFieldName, itemId);
          var fields = FogQueryConstructor.MakeFieldsList(elem, false, false, new[] { elem.Fields.IDFieldName });

          int count = elem.ESRIFeatureClass.FeatureCount(GdbUtils.CreateQueryFilter(fields, query));
          totalItemsCount += count;
          if (elementName == null && count == 1)
          {
            elementName = elem.DBName;
          }
        }

        if (elementName == null && totalItemsCount != 1) 
        {
          notExistingElementsEncountered = true;
          continue;
        }

        var item = GroupItemDataset.CreateNewItem();
        item.ItemDatasetName = elementName;
        item.ItemId = itemId;
        item.GroupId = m_mediator.CurrentItem.ID;
        newItems.Add(item);
      }

      m_selectedGroupItemsTableStrategy.AddItems(newItems);

      if (notExistingElementsEncountered)
      {
        return Properties.Resources.NOT_EXISTING_ELEMENTS_ARE_NOT_TAKEN;
      }

      return null;
    }

    private string GetStringFromStringEnclosedByQuotationMarks(string input)
    {
      if (!input.StartsWith("\""))
        throw new Exception(Properties.Resources.FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT);
      if (!input.EndsWith("\""))
        throw new Exception(Properties.Resources.FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT);

      if (input.Length < 3)
        throw new Exception(Properties.Resources.FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT);

      input = input.Substring(1, input.Length - 2);
      return input;
    }

    #endregion

    #region btnSelectGroup_Click

    private void btnSelectGroup_Click(object sender, EventArgs e)
    {
      try
      {
        SelectItemsInMap();
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    #endregion

    #region SelectItemsInMap

    #region private void SelectItemsInMap - method

    private void SelectItemsInMap()
    {
      SelectGroupsInMap(SelectedGroups, SelectionMode, SelectInversely);
    }

    #endregion

    #endregion

    #region SelectGroupsInMap

    public void SelectGroupsInMap(HashSet<string> groups, esriSelectionResultEnum selectionMode, Boolean invers)
    {
      var groupedItemIds = new FogNamedHashsets<string>();
      foreach (var group in groups)
      {
        foreach (var groupItem in GroupItemDataset.Items.Where(groupItem => groupItem.GroupId == group).WithoutDeletedItems())
        {
          groupedItemIds.AddItem(groupItem.ItemDatasetName, groupItem.ItemId);
        }
      }

      AddParents(groupedItemIds);

      var selector = new MapFeaturesSelector()
      {
        Structure = this.Extension.ProjectRepository.CurrentProject.Structure,
        Map = m_appContext.DefaultMapContext,
        AllElementNames = m_selectedElementsStrategy.GetAllInvolvedElementNames()
      };

      selector.SelectMapFeaturesByDatasetName(groupedItemIds, selectionMode, invers);
    }

    private void AddParents(FogNamedHashsets<string> groupedItemIds)
    {
      foreach (var elementDbName in groupedItemIds.Names.ToList())
      {
        var structure = this.Extension.ProjectRepository.CurrentProject.Structure;
        var element = structure.Elements.FirstOrDefault(e => e.DBName == elementDbName);
        var parentGroup = element?.FogObjectGroup?.ParentGroupName;
        if (parentGroup != null)
        {
          var parentElement = structure.Elements.FirstOrDefault(e => e.InternalName == parentGroup);
          if (parentElement != null)
          {
            foreach (var id in groupedItemIds[elementDbName].ToList())
            {
              groupedItemIds.AddItem(parentElement.DBName, id);
            }
          }
        }
      }
    }

    #endregion

    public FogHelpCodes HelpCode => FogHelpCodes.Unknown;

    #region chkAddSelection_CheckedChanged

    private void chkAddSelection_CheckedChanged(object sender, EventArgs e)
    {
      UpdateCheckboxesEnabledState();
    }

    #endregion

    #region UpdateCheckboxesEnabledState

    private void UpdateCheckboxesEnabledState()
    {
      chkAddWithConnectedItems.Enabled = chkAddSelection.Checked;
      chkAddWithConnectedAreas.Enabled = chkAddSelection.Checked;
    }

    #endregion

    #region UpdateMainControlsEnabledState

    private void UpdateMainControlsEnabledState()
    {
      var enabled = m_mediator.CurrentItem != null;
      if (gbGroupContent.Enabled != enabled)
      {
        gbGroupContent.Enabled = enabled;
      }

      if (gbAddItems.Enabled != enabled)
      {
        gbAddItems.Enabled = enabled;
      }
    }

    #endregion

    #region btnMinimizeMaximizeGroupItems_Click

    private void btnMinimizeMaximizeGroupItems_Click(
        object sender,
        EventArgs e)
    {
      m_groupItemsMinimized = !m_groupItemsMinimized;

      UpdateControlAfterGroupItemsMinimizedStateChanged();
    }

    #endregion

    #region UpdateControlAfterGroupItemsMinimizedStateChanged

    private void UpdateControlAfterGroupItemsMinimizedStateChanged()
    {
      var groupBoxWidth = m_groupItemsMinimized
          ? 30
          : m_groupItemsGroupBoxOriginalWidth;

      var controlWidth = m_groupItemsMinimized
          ? m_originalWidth - (m_groupItemsGroupBoxOriginalWidth - 30)
          : m_originalWidth;

      var childControlVisibility = !m_groupItemsMinimized;

      var childsToUpdate = gbGroupItems.Controls.
          Cast<Control>().
          Where(child => child != btnMinimizeMaximizeGroupItems && child != rotatedGroupLabel);

      foreach (var child in childsToUpdate)
      {
        child.Visible = childControlVisibility;
      }

      rotatedGroupLabel.Visible = m_groupItemsMinimized;

      gbGroupItems.Width = groupBoxWidth;
      Width = controlWidth;
    }

    #endregion

    #region SaveMinimizedSettings

    public void SaveMinimizedSettings()
    {
      Extension.ConfigurationManager.CurrentUser.MinimizedControlStates
          .SetControlMinimized(GROUP_ITEMS_MINIMIZED_TASK, m_groupItemsMinimized);
    }

    #endregion

    #region LoadMinimizedSettings

    public void LoadMinimizedSettings()
    {
      m_groupItemsMinimized = Extension
          .ConfigurationManager.CurrentUser.MinimizedControlStates
          .IsMinimized(GROUP_ITEMS_MINIMIZED_TASK);

      UpdateControlAfterGroupItemsMinimizedStateChanged();
    }

    #endregion

    #region btnDeleteElements_Click

    private void btnDeleteElements_Click(object sender, EventArgs e)
    {
      if (GroupItemDataset.EditableItems.Count == 0)
      {
        return;
      }

      if (CommonUtils.ShowYesNoQuestion(this, string.Format(Properties.Resources.DO_YOU_WANT_TO_DELETE_GROUP_ELEMTENTS_TEMPLATE, GroupItemDataset.EditableItems.Count)) != DialogResult.Yes)
        return;

      var workspaceEditor = new FogWorkspaceEditingOperation(Structure.Workspace);
      workspaceEditor.StartEditing();
      try
      {
        GroupItemDataset.EditableItemsModified -= OnGroupItemDatasetEditableItemsModified;

        var elements = Structure.Elements.ToDictionary( elem => elem.DBName);

        // element name => set of itemIds
        Dictionary<string, IEnumerable<string>> itemsToDelete = new Dictionary<string, IEnumerable<string>>();
        foreach (var groupItem in GroupItemDataset.EditableItems)
        {
          var itemId = groupItem.ItemId;
          var internalName = groupItem.ItemDatasetName; // dbName

          var groupMemberElement = elements[internalName];

          List<IFogElement> allElements = new List<IFogElement> { groupMemberElement };
          foreach (var elementName in GetAdditionalElements(groupMemberElement.InternalName))
          {
            allElements.Add(Structure[elementName]);
          }

          foreach (var currentElement in allElements)
          {
            if (!itemsToDelete.ContainsKey(currentElement.InternalName))
            {
              itemsToDelete[currentElement.InternalName] = new HashSet<string>();
            }

            (itemsToDelete[currentElement.InternalName] as HashSet<string>).Add(itemId);
          }
        }

        if (chkKeepConnectionNodes.Checked)
        {
          RemoveConnectionManholesFromDictionary(itemsToDelete);
        }

        var itemsDataset = new Dictionary<string, IFogGroupObjectNamesList>();
        foreach (var elementName in itemsToDelete.Keys)
        {
          IFogElement element = Structure[elementName];
          var query = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, itemsToDelete[elementName]);

          ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(element, true, false, new[] { element.Fields.IDFieldName }), query);

          if (!itemsDataset.ContainsKey(element.InternalName))
          {
            itemsDataset[element.InternalName] = new FogGroupObjectNamesList { ListGroup = element.FogObjectGroup };
          }

          using (var fogCursor = FOGCursor.MakeSearchCursor(element, queryFilter, true))
          {
            foreach (var row in fogCursor.Rows)
            {
              var foName = new FOGObjectName(element.GetRowValue<string>(row, element.Fields.IDFieldName), row.OID, element.FogObjectGroup);
              itemsDataset[element.InternalName].Add(foName);
            }
          }
        }

        foreach (var name in itemsDataset.Keys)
        {
          var element = Structure[name];

          if (Structure.Catchment.CatchmentModel.IsCatchment(element) && Structure.Catchment.CatchmentModel.IsRunoffSource(element))
          {
            Structure.Catchment.DeleteCatchments(itemsDataset[name]);
          }
          else
          {
            Structure.ObjectGroupFactory.GetGroup(name).DeleteObjectsWithoutAssociation(itemsDataset[name]);
          }
        }
        Structure.Network.OnNetworkObjectsDeleted(itemsToDelete);

        // will remove all now invalid element-group connections
        foreach (IHe7Group group in m_mediator.Dataset.Items)
        {
          m_selectedGroupItemsTableStrategy.CurrentItem = group;
          m_selectedGroupItemsTableStrategy.UpdateValues();

          var itemsToRemove = new HashSet<IHe7GroupItem>();
          foreach (var item in m_selectedGroupItemsTableStrategy.GetExistingGroupItems(GroupItemDataset.EditableItems.ToArray()))
          {
            if (!elements.ContainsKey(item.ItemDatasetName))
              continue;

            var theElem = elements[item.ItemDatasetName];

            if (itemsToDelete.ContainsKey(theElem.InternalName)
              && (itemsToDelete[theElem.InternalName].Contains(item.ItemId)))
            {
              itemsToRemove.Add(item);
            }
          }

          m_selectedGroupItemsTableStrategy.Remove(itemsToRemove.ToArray());
        }

        UpdateSelectedCurvesList();
        UpdateStatistics();

        m_appContext.ActiveView.Refresh();
      
        workspaceEditor.StopEditing(Properties.Resources.DELETE_ELEMENTS_FROM_GROUP_EDIT_OPERATION);
      }
      catch (Exception exception)
      {
        workspaceEditor.AbortEditing();
        CommonUtils.ShowUnknownErrorMessage(this, exception);
      }
      finally
      {
        GroupItemDataset.EditableItemsModified += OnGroupItemDatasetEditableItemsModified;
      }
    }

    private List<string> GetAdditionalElements(string elementName)
    {
      var returnList = new List<string>();

      if (elementName == FogElementNames.Basin
        || elementName == FogElementNames.Soakaway
        || elementName == FogElementNames.Outlet)
      {
        returnList.Add(FogElementNames.Manhole);
      }

      if (m_pipeDerivedElementNames.Contains(elementName))
      {
        returnList.Add(FogElementNames.Pipe);
      }

      return returnList;
    }

    private void RemoveConnectionManholesFromDictionary(Dictionary<string, IEnumerable<string>> itemsToDelete)
    {
      if (!itemsToDelete.ContainsKey(FogElementNames.Manhole))
        return;
      if (!itemsToDelete.ContainsKey(FogElementNames.Pipe))
        return;

      var manholeHashSet = itemsToDelete[FogElementNames.Manhole] as HashSet<string>;
      var pipeElement = Structure[FogElementNames.Pipe];

      Dictionary<string /*manholeId*/, HashSet<string/*pipeId*/>> manholeConnections = new Dictionary<string, HashSet<string>>();
      using (var fogCursor = FOGCursor.MakeSearchCursor(pipeElement, null, true))
      {
        foreach (var row in fogCursor.Rows)
        {
          var pipeId = pipeElement.GetRowValue<string>(row, "PipeID");
          var fromManhole = pipeElement.GetRowValue<string>(row, "FromManholeID");
          var toManHole = pipeElement.GetRowValue<string>(row, "ToManholeID");

          if (manholeHashSet.Contains(fromManhole))
          {
            if (!manholeConnections.ContainsKey(fromManhole))
            {
              manholeConnections[fromManhole] = new HashSet<string>();
            }

            manholeConnections[fromManhole].Add(pipeId);
          }

          if (manholeHashSet.Contains(toManHole))
          {
            if (!manholeConnections.ContainsKey(toManHole))
            {
              manholeConnections[toManHole] = new HashSet<string>();
            }

            manholeConnections[toManHole].Add(pipeId);
          }
        }
      }

      List<string> proofElements = new List<string> { FogElementNames.Manhole, FogElementNames.Basin, FogElementNames.Soakaway, FogElementNames.Outlet };

      foreach (var manId in manholeConnections.Keys)
      {
        foreach (var connectionPipeId in manholeConnections[manId])
        {
          if (!itemsToDelete[FogElementNames.Pipe].Contains(connectionPipeId))
          {
            // does not remove normal manholes only the connection manhole
            foreach (var elementName in proofElements)
            {
              if (itemsToDelete.ContainsKey(elementName) && itemsToDelete[elementName].Contains(manId))
              {
                (itemsToDelete[elementName] as HashSet<string>).Remove(manId);
              }
            }
          }
        }
      }

      foreach (var item in proofElements)
      {
        if (itemsToDelete.ContainsKey(item) && !itemsToDelete[item].Any())
        {
          itemsToDelete.Remove(item);
        }
      }
    }
    #endregion

    #endregion

    #region InitializeComponent

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(He7GroupParametersControl));
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.btnRename = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.btnCopy = new System.Windows.Forms.Button();
      this.btnMinimizeMaximizeGroupItems = new System.Windows.Forms.Button();
      this.gbGroupContent = new System.Windows.Forms.GroupBox();
      this.chkKeepConnectionNodes = new System.Windows.Forms.CheckBox();
      this.btnDeleteElements = new System.Windows.Forms.Button();
      this.btnInsertToGroup = new System.Windows.Forms.Button();
      this.btnCopyFromGroup = new System.Windows.Forms.Button();
      this.txtDescription = new Common.FOGTextControl(this.components);
      this.txtName = new Common.FOGTextControl(this.components);
      this.lblGroupStatistics = new System.Windows.Forms.Label();
      this.btnDeleteFromGroup = new System.Windows.Forms.Button();
      this.lbIncludedItems = new System.Windows.Forms.Label();
      this.dgvGroupStatistics = new System.Windows.Forms.DataGridView();
      this.colStatisticsAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colStatisticsItemType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvGroupItems = new System.Windows.Forms.DataGridView();
      this.colContentElementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colContentItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnSelectGroup = new System.Windows.Forms.Button();
      this.gbAddItems = new System.Windows.Forms.GroupBox();
      this.btnRemove = new System.Windows.Forms.Button();
      this.chkAddWithConnectedAreas = new System.Windows.Forms.CheckBox();
      this.gbItemToAddTypes = new System.Windows.Forms.GroupBox();
      this.selectionModificationControl1 = new FOG.Common.Controls.SelectionModificationControl();
      this.pnlItemTypesToAdd = new System.Windows.Forms.Panel();
      this.chkStructure = new System.Windows.Forms.CheckBox();
      this.chkRaingauge = new System.Windows.Forms.CheckBox();
      this.chkStormwaterTreatment = new System.Windows.Forms.CheckBox();
      this.chkSoakawayType = new System.Windows.Forms.CheckBox();
      this.chkPointSourceType = new System.Windows.Forms.CheckBox();
      this.chkValveType = new System.Windows.Forms.CheckBox();
      this.chkArea = new System.Windows.Forms.CheckBox();
      this.chkHController = new System.Windows.Forms.CheckBox();
      this.chkThrottleType = new System.Windows.Forms.CheckBox();
      this.chkQController = new System.Windows.Forms.CheckBox();
      this.chkWeirType = new System.Windows.Forms.CheckBox();
      this.chkPumpType = new System.Windows.Forms.CheckBox();
      this.chkOrificeType = new System.Windows.Forms.CheckBox();
      this.chkPipeType = new System.Windows.Forms.CheckBox();
      this.chkManholeType = new System.Windows.Forms.CheckBox();
      this.chkOutletType = new System.Windows.Forms.CheckBox();
      this.chkBasinType = new System.Windows.Forms.CheckBox();
      this.chkAddWithConnectedItems = new System.Windows.Forms.CheckBox();
      this.chkAddSelection = new System.Windows.Forms.CheckBox();
      this.btnAddItems = new System.Windows.Forms.Button();
      this.pnlListToolbar = new System.Windows.Forms.Panel();
      this.lbItems = new System.Windows.Forms.ListBox();
      this.gbGroupItems = new System.Windows.Forms.GroupBox();
      this.rotatedGroupLabel = new FOG.Common.Controls.FogOrientedTextLabel();
      this.label1 = new System.Windows.Forms.Label();
      var lblDescription = new System.Windows.Forms.Label();
      var lblName = new System.Windows.Forms.Label();
      this.gbGroupContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroupStatistics)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroupItems)).BeginInit();
      this.gbAddItems.SuspendLayout();
      this.gbItemToAddTypes.SuspendLayout();
      this.pnlItemTypesToAdd.SuspendLayout();
      this.pnlListToolbar.SuspendLayout();
      this.gbGroupItems.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblDescription
      // 
      resources.ApplyResources(lblDescription, "lblDescription");
      lblDescription.Name = "lblDescription";
      this.toolTip.SetToolTip(lblDescription, resources.GetString("lblDescription.ToolTip"));
      // 
      // lblName
      // 
      resources.ApplyResources(lblName, "lblName");
      lblName.Name = "lblName";
      this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
      this.imageList.Images.SetKeyName(0, "add.bmp");
      this.imageList.Images.SetKeyName(1, "delete.bmp");
      this.imageList.Images.SetKeyName(2, "movedown.bmp");
      this.imageList.Images.SetKeyName(3, "moveup.bmp");
      this.imageList.Images.SetKeyName(4, "select.bmp");
      this.imageList.Images.SetKeyName(5, "unselect.bmp");
      this.imageList.Images.SetKeyName(6, "Rename.bmp");
      this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
      this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
      this.imageList.Images.SetKeyName(9, "copy.png");
      // 
      // btnRename
      // 
      resources.ApplyResources(this.btnRename, "btnRename");
      this.btnRename.ImageList = this.imageList;
      this.btnRename.Name = "btnRename";
      this.toolTip.SetToolTip(this.btnRename, resources.GetString("btnRename.ToolTip"));
      this.btnRename.UseVisualStyleBackColor = true;
      // 
      // btnDelete
      // 
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.ImageList = this.imageList;
      this.btnDelete.Name = "btnDelete";
      this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
      this.btnDelete.UseVisualStyleBackColor = true;
      // 
      // btnAdd
      // 
      resources.ApplyResources(this.btnAdd, "btnAdd");
      this.btnAdd.ImageList = this.imageList;
      this.btnAdd.Name = "btnAdd";
      this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
      this.btnAdd.UseVisualStyleBackColor = true;
      // 
      // btnCopy
      // 
      resources.ApplyResources(this.btnCopy, "btnCopy");
      this.btnCopy.ImageList = this.imageList;
      this.btnCopy.Name = "btnCopy";
      this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
      this.btnCopy.UseVisualStyleBackColor = true;
      // 
      // btnMinimizeMaximizeGroupItems
      // 
      resources.ApplyResources(this.btnMinimizeMaximizeGroupItems, "btnMinimizeMaximizeGroupItems");
      this.btnMinimizeMaximizeGroupItems.Name = "btnMinimizeMaximizeGroupItems";
      this.toolTip.SetToolTip(this.btnMinimizeMaximizeGroupItems, resources.GetString("btnMinimizeMaximizeGroupItems.ToolTip"));
      this.btnMinimizeMaximizeGroupItems.UseVisualStyleBackColor = true;
      this.btnMinimizeMaximizeGroupItems.Click += new System.EventHandler(this.btnMinimizeMaximizeGroupItems_Click);
      // 
      // gbGroupContent
      // 
      resources.ApplyResources(this.gbGroupContent, "gbGroupContent");
      this.gbGroupContent.Controls.Add(this.chkKeepConnectionNodes);
      this.gbGroupContent.Controls.Add(this.btnDeleteElements);
      this.gbGroupContent.Controls.Add(this.btnInsertToGroup);
      this.gbGroupContent.Controls.Add(this.btnCopyFromGroup);
      this.gbGroupContent.Controls.Add(this.txtDescription);
      this.gbGroupContent.Controls.Add(lblDescription);
      this.gbGroupContent.Controls.Add(this.txtName);
      this.gbGroupContent.Controls.Add(lblName);
      this.gbGroupContent.Controls.Add(this.lblGroupStatistics);
      this.gbGroupContent.Controls.Add(this.btnDeleteFromGroup);
      this.gbGroupContent.Controls.Add(this.lbIncludedItems);
      this.gbGroupContent.Controls.Add(this.dgvGroupStatistics);
      this.gbGroupContent.Controls.Add(this.dgvGroupItems);
      this.gbGroupContent.Name = "gbGroupContent";
      this.gbGroupContent.TabStop = false;
      this.toolTip.SetToolTip(this.gbGroupContent, resources.GetString("gbGroupContent.ToolTip"));
      // 
      // chkKeepConnectionNodes
      // 
      resources.ApplyResources(this.chkKeepConnectionNodes, "chkKeepConnectionNodes");
      this.chkKeepConnectionNodes.Name = "chkKeepConnectionNodes";
      this.toolTip.SetToolTip(this.chkKeepConnectionNodes, resources.GetString("chkKeepConnectionNodes.ToolTip"));
      this.chkKeepConnectionNodes.UseVisualStyleBackColor = true;
      // 
      // btnDeleteElements
      // 
      resources.ApplyResources(this.btnDeleteElements, "btnDeleteElements");
      this.btnDeleteElements.Name = "btnDeleteElements";
      this.toolTip.SetToolTip(this.btnDeleteElements, resources.GetString("btnDeleteElements.ToolTip"));
      this.btnDeleteElements.UseVisualStyleBackColor = true;
      this.btnDeleteElements.Click += new System.EventHandler(this.btnDeleteElements_Click);
      // 
      // btnInsertToGroup
      // 
      resources.ApplyResources(this.btnInsertToGroup, "btnInsertToGroup");
      this.btnInsertToGroup.Name = "btnInsertToGroup";
      this.toolTip.SetToolTip(this.btnInsertToGroup, resources.GetString("btnInsertToGroup.ToolTip"));
      this.btnInsertToGroup.UseVisualStyleBackColor = true;
      this.btnInsertToGroup.Click += new System.EventHandler(this.btnInsertToGroup_Click);
      // 
      // btnCopyFromGroup
      // 
      resources.ApplyResources(this.btnCopyFromGroup, "btnCopyFromGroup");
      this.btnCopyFromGroup.Name = "btnCopyFromGroup";
      this.toolTip.SetToolTip(this.btnCopyFromGroup, resources.GetString("btnCopyFromGroup.ToolTip"));
      this.btnCopyFromGroup.UseVisualStyleBackColor = true;
      this.btnCopyFromGroup.Click += new System.EventHandler(this.btnCopyFromGroup_Click);
      // 
      // txtDescription
      // 
      resources.ApplyResources(this.txtDescription, "txtDescription");
      this.txtDescription.Editable = true;
      this.txtDescription.Name = "txtDescription";
      this.toolTip.SetToolTip(this.txtDescription, resources.GetString("txtDescription.ToolTip"));
      this.txtDescription.Value = "";
      // 
      // txtName
      // 
      resources.ApplyResources(this.txtName, "txtName");
      this.txtName.Editable = false;
      this.txtName.Name = "txtName";
      this.txtName.ReadOnly = true;
      this.toolTip.SetToolTip(this.txtName, resources.GetString("txtName.ToolTip"));
      this.txtName.Value = "";
      // 
      // lblGroupStatistics
      // 
      resources.ApplyResources(this.lblGroupStatistics, "lblGroupStatistics");
      this.lblGroupStatistics.Name = "lblGroupStatistics";
      this.toolTip.SetToolTip(this.lblGroupStatistics, resources.GetString("lblGroupStatistics.ToolTip"));
      // 
      // btnDeleteFromGroup
      // 
      resources.ApplyResources(this.btnDeleteFromGroup, "btnDeleteFromGroup");
      this.btnDeleteFromGroup.Name = "btnDeleteFromGroup";
      this.toolTip.SetToolTip(this.btnDeleteFromGroup, resources.GetString("btnDeleteFromGroup.ToolTip"));
      this.btnDeleteFromGroup.UseVisualStyleBackColor = true;
      this.btnDeleteFromGroup.Click += new System.EventHandler(this.btnDeleteFromGroup_Click);
      // 
      // lbIncludedItems
      // 
      resources.ApplyResources(this.lbIncludedItems, "lbIncludedItems");
      this.lbIncludedItems.Name = "lbIncludedItems";
      this.toolTip.SetToolTip(this.lbIncludedItems, resources.GetString("lbIncludedItems.ToolTip"));
      // 
      // dgvGroupStatistics
      // 
      resources.ApplyResources(this.dgvGroupStatistics, "dgvGroupStatistics");
      this.dgvGroupStatistics.AllowUserToAddRows = false;
      this.dgvGroupStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvGroupStatistics.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatisticsAmount,
            this.colStatisticsItemType});
      this.dgvGroupStatistics.Name = "dgvGroupStatistics";
      this.dgvGroupStatistics.RowHeadersVisible = false;
      this.toolTip.SetToolTip(this.dgvGroupStatistics, resources.GetString("dgvGroupStatistics.ToolTip"));
      // 
      // colStatisticsAmount
      // 
      this.colStatisticsAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.colStatisticsAmount.FillWeight = 50F;
      resources.ApplyResources(this.colStatisticsAmount, "colStatisticsAmount");
      this.colStatisticsAmount.Name = "colStatisticsAmount";
      this.colStatisticsAmount.ReadOnly = true;
      // 
      // colStatisticsItemType
      // 
      this.colStatisticsItemType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.colStatisticsItemType.FillWeight = 149.2386F;
      resources.ApplyResources(this.colStatisticsItemType, "colStatisticsItemType");
      this.colStatisticsItemType.Name = "colStatisticsItemType";
      this.colStatisticsItemType.ReadOnly = true;
      this.colStatisticsItemType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.colStatisticsItemType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dgvGroupItems
      // 
      resources.ApplyResources(this.dgvGroupItems, "dgvGroupItems");
      this.dgvGroupItems.AllowUserToAddRows = false;
      this.dgvGroupItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvGroupItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colContentElementType,
            this.colContentItemName});
      this.dgvGroupItems.Name = "dgvGroupItems";
      this.dgvGroupItems.RowHeadersVisible = false;
      this.dgvGroupItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.toolTip.SetToolTip(this.dgvGroupItems, resources.GetString("dgvGroupItems.ToolTip"));
      // 
      // colContentElementType
      // 
      this.colContentElementType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.colContentElementType, "colContentElementType");
      this.colContentElementType.Name = "colContentElementType";
      this.colContentElementType.ReadOnly = true;
      this.colContentElementType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.colContentElementType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // colContentItemName
      // 
      this.colContentItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.colContentItemName, "colContentItemName");
      this.colContentItemName.Name = "colContentItemName";
      this.colContentItemName.ReadOnly = true;
      // 
      // btnSelectGroup
      // 
      resources.ApplyResources(this.btnSelectGroup, "btnSelectGroup");
      this.btnSelectGroup.Name = "btnSelectGroup";
      this.toolTip.SetToolTip(this.btnSelectGroup, resources.GetString("btnSelectGroup.ToolTip"));
      this.btnSelectGroup.UseVisualStyleBackColor = true;
      this.btnSelectGroup.Click += new System.EventHandler(this.btnSelectGroup_Click);
      // 
      // gbAddItems
      // 
      resources.ApplyResources(this.gbAddItems, "gbAddItems");
      this.gbAddItems.Controls.Add(this.btnRemove);
      this.gbAddItems.Controls.Add(this.chkAddWithConnectedAreas);
      this.gbAddItems.Controls.Add(this.gbItemToAddTypes);
      this.gbAddItems.Controls.Add(this.chkAddWithConnectedItems);
      this.gbAddItems.Controls.Add(this.chkAddSelection);
      this.gbAddItems.Controls.Add(this.btnAddItems);
      this.gbAddItems.Name = "gbAddItems";
      this.gbAddItems.TabStop = false;
      this.toolTip.SetToolTip(this.gbAddItems, resources.GetString("gbAddItems.ToolTip"));
      // 
      // btnRemove
      // 
      resources.ApplyResources(this.btnRemove, "btnRemove");
      this.btnRemove.Name = "btnRemove";
      this.toolTip.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // chkAddWithConnectedAreas
      // 
      resources.ApplyResources(this.chkAddWithConnectedAreas, "chkAddWithConnectedAreas");
      this.chkAddWithConnectedAreas.Name = "chkAddWithConnectedAreas";
      this.toolTip.SetToolTip(this.chkAddWithConnectedAreas, resources.GetString("chkAddWithConnectedAreas.ToolTip"));
      this.chkAddWithConnectedAreas.UseVisualStyleBackColor = true;
      // 
      // gbItemToAddTypes
      // 
      resources.ApplyResources(this.gbItemToAddTypes, "gbItemToAddTypes");
      this.gbItemToAddTypes.Controls.Add(this.selectionModificationControl1);
      this.gbItemToAddTypes.Controls.Add(this.pnlItemTypesToAdd);
      this.gbItemToAddTypes.Name = "gbItemToAddTypes";
      this.gbItemToAddTypes.TabStop = false;
      this.toolTip.SetToolTip(this.gbItemToAddTypes, resources.GetString("gbItemToAddTypes.ToolTip"));
      // 
      // selectionModificationControl1
      // 
      resources.ApplyResources(this.selectionModificationControl1, "selectionModificationControl1");
      this.selectionModificationControl1.Name = "selectionModificationControl1";
      this.selectionModificationControl1.RestoreSelectionEnabled = false;
      this.toolTip.SetToolTip(this.selectionModificationControl1, resources.GetString("selectionModificationControl1.ToolTip"));
      // 
      // pnlItemTypesToAdd
      // 
      resources.ApplyResources(this.pnlItemTypesToAdd, "pnlItemTypesToAdd");
      this.pnlItemTypesToAdd.Controls.Add(this.chkStructure);
      this.pnlItemTypesToAdd.Controls.Add(this.chkRaingauge);
      this.pnlItemTypesToAdd.Controls.Add(this.chkStormwaterTreatment);
      this.pnlItemTypesToAdd.Controls.Add(this.chkSoakawayType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkPointSourceType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkValveType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkArea);
      this.pnlItemTypesToAdd.Controls.Add(this.chkHController);
      this.pnlItemTypesToAdd.Controls.Add(this.chkThrottleType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkQController);
      this.pnlItemTypesToAdd.Controls.Add(this.chkWeirType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkPumpType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkOrificeType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkPipeType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkManholeType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkOutletType);
      this.pnlItemTypesToAdd.Controls.Add(this.chkBasinType);
      this.pnlItemTypesToAdd.Name = "pnlItemTypesToAdd";
      this.toolTip.SetToolTip(this.pnlItemTypesToAdd, resources.GetString("pnlItemTypesToAdd.ToolTip"));
      // 
      // chkStructure
      // 
      resources.ApplyResources(this.chkStructure, "chkStructure");
      this.chkStructure.Name = "chkStructure";
      this.toolTip.SetToolTip(this.chkStructure, resources.GetString("chkStructure.ToolTip"));
      this.chkStructure.UseVisualStyleBackColor = true;
      // 
      // chkRaingauge
      // 
      resources.ApplyResources(this.chkRaingauge, "chkRaingauge");
      this.chkRaingauge.Name = "chkRaingauge";
      this.toolTip.SetToolTip(this.chkRaingauge, resources.GetString("chkRaingauge.ToolTip"));
      this.chkRaingauge.UseVisualStyleBackColor = true;
      // 
      // chkStormwaterTreatment
      // 
      resources.ApplyResources(this.chkStormwaterTreatment, "chkStormwaterTreatment");
      this.chkStormwaterTreatment.Name = "chkStormwaterTreatment";
      this.toolTip.SetToolTip(this.chkStormwaterTreatment, resources.GetString("chkStormwaterTreatment.ToolTip"));
      this.chkStormwaterTreatment.UseVisualStyleBackColor = true;
      // 
      // chkSoakawayType
      // 
      resources.ApplyResources(this.chkSoakawayType, "chkSoakawayType");
      this.chkSoakawayType.Name = "chkSoakawayType";
      this.toolTip.SetToolTip(this.chkSoakawayType, resources.GetString("chkSoakawayType.ToolTip"));
      this.chkSoakawayType.UseVisualStyleBackColor = true;
      // 
      // chkPointSourceType
      // 
      resources.ApplyResources(this.chkPointSourceType, "chkPointSourceType");
      this.chkPointSourceType.Name = "chkPointSourceType";
      this.toolTip.SetToolTip(this.chkPointSourceType, resources.GetString("chkPointSourceType.ToolTip"));
      this.chkPointSourceType.UseVisualStyleBackColor = true;
      // 
      // chkValveType
      // 
      resources.ApplyResources(this.chkValveType, "chkValveType");
      this.chkValveType.Name = "chkValveType";
      this.toolTip.SetToolTip(this.chkValveType, resources.GetString("chkValveType.ToolTip"));
      this.chkValveType.UseVisualStyleBackColor = true;
      // 
      // chkArea
      // 
      resources.ApplyResources(this.chkArea, "chkArea");
      this.chkArea.Name = "chkArea";
      this.toolTip.SetToolTip(this.chkArea, resources.GetString("chkArea.ToolTip"));
      this.chkArea.UseVisualStyleBackColor = true;
      // 
      // chkHController
      // 
      resources.ApplyResources(this.chkHController, "chkHController");
      this.chkHController.Name = "chkHController";
      this.toolTip.SetToolTip(this.chkHController, resources.GetString("chkHController.ToolTip"));
      this.chkHController.UseVisualStyleBackColor = true;
      // 
      // chkThrottleType
      // 
      resources.ApplyResources(this.chkThrottleType, "chkThrottleType");
      this.chkThrottleType.Name = "chkThrottleType";
      this.toolTip.SetToolTip(this.chkThrottleType, resources.GetString("chkThrottleType.ToolTip"));
      this.chkThrottleType.UseVisualStyleBackColor = true;
      // 
      // chkQController
      // 
      resources.ApplyResources(this.chkQController, "chkQController");
      this.chkQController.Name = "chkQController";
      this.toolTip.SetToolTip(this.chkQController, resources.GetString("chkQController.ToolTip"));
      this.chkQController.UseVisualStyleBackColor = true;
      // 
      // chkWeirType
      // 
      resources.ApplyResources(this.chkWeirType, "chkWeirType");
      this.chkWeirType.Name = "chkWeirType";
      this.toolTip.SetToolTip(this.chkWeirType, resources.GetString("chkWeirType.ToolTip"));
      this.chkWeirType.UseVisualStyleBackColor = true;
      // 
      // chkPumpType
      // 
      resources.ApplyResources(this.chkPumpType, "chkPumpType");
      this.chkPumpType.Name = "chkPumpType";
      this.toolTip.SetToolTip(this.chkPumpType, resources.GetString("chkPumpType.ToolTip"));
      this.chkPumpType.UseVisualStyleBackColor = true;
      // 
      // chkOrificeType
      // 
      resources.ApplyResources(this.chkOrificeType, "chkOrificeType");
      this.chkOrificeType.Name = "chkOrificeType";
      this.toolTip.SetToolTip(this.chkOrificeType, resources.GetString("chkOrificeType.ToolTip"));
      this.chkOrificeType.UseVisualStyleBackColor = true;
      // 
      // chkPipeType
      // 
      resources.ApplyResources(this.chkPipeType, "chkPipeType");
      this.chkPipeType.Name = "chkPipeType";
      this.toolTip.SetToolTip(this.chkPipeType, resources.GetString("chkPipeType.ToolTip"));
      this.chkPipeType.UseVisualStyleBackColor = true;
      // 
      // chkManholeType
      // 
      resources.ApplyResources(this.chkManholeType, "chkManholeType");
      this.chkManholeType.Name = "chkManholeType";
      this.toolTip.SetToolTip(this.chkManholeType, resources.GetString("chkManholeType.ToolTip"));
      this.chkManholeType.UseVisualStyleBackColor = true;
      // 
      // chkOutletType
      // 
      resources.ApplyResources(this.chkOutletType, "chkOutletType");
      this.chkOutletType.Name = "chkOutletType";
      this.toolTip.SetToolTip(this.chkOutletType, resources.GetString("chkOutletType.ToolTip"));
      this.chkOutletType.UseVisualStyleBackColor = true;
      // 
      // chkBasinType
      // 
      resources.ApplyResources(this.chkBasinType, "chkBasinType");
      this.chkBasinType.Name = "chkBasinType";
      this.toolTip.SetToolTip(this.chkBasinType, resources.GetString("chkBasinType.ToolTip"));
      this.chkBasinType.UseVisualStyleBackColor = true;
      // 
      // chkAddWithConnectedItems
      // 
      resources.ApplyResources(this.chkAddWithConnectedItems, "chkAddWithConnectedItems");
      this.chkAddWithConnectedItems.Name = "chkAddWithConnectedItems";
      this.toolTip.SetToolTip(this.chkAddWithConnectedItems, resources.GetString("chkAddWithConnectedItems.ToolTip"));
      this.chkAddWithConnectedItems.UseVisualStyleBackColor = true;
      // 
      // chkAddSelection
      // 
      resources.ApplyResources(this.chkAddSelection, "chkAddSelection");
      this.chkAddSelection.Checked = true;
      this.chkAddSelection.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAddSelection.Name = "chkAddSelection";
      this.toolTip.SetToolTip(this.chkAddSelection, resources.GetString("chkAddSelection.ToolTip"));
      this.chkAddSelection.UseVisualStyleBackColor = true;
      this.chkAddSelection.CheckedChanged += new System.EventHandler(this.chkAddSelection_CheckedChanged);
      // 
      // btnAddItems
      // 
      resources.ApplyResources(this.btnAddItems, "btnAddItems");
      this.btnAddItems.Name = "btnAddItems";
      this.toolTip.SetToolTip(this.btnAddItems, resources.GetString("btnAddItems.ToolTip"));
      this.btnAddItems.UseVisualStyleBackColor = true;
      this.btnAddItems.Click += new System.EventHandler(this.btnAddItems_Click);
      // 
      // pnlListToolbar
      // 
      resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
      this.pnlListToolbar.Controls.Add(this.btnCopy);
      this.pnlListToolbar.Controls.Add(this.btnRename);
      this.pnlListToolbar.Controls.Add(this.btnDelete);
      this.pnlListToolbar.Controls.Add(this.btnAdd);
      this.pnlListToolbar.Name = "pnlListToolbar";
      this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
      // 
      // lbItems
      // 
      resources.ApplyResources(this.lbItems, "lbItems");
      this.lbItems.FormattingEnabled = true;
      this.lbItems.Name = "lbItems";
      this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lbItems.Sorted = true;
      this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
      // 
      // gbGroupItems
      // 
      resources.ApplyResources(this.gbGroupItems, "gbGroupItems");
      this.gbGroupItems.Controls.Add(this.rotatedGroupLabel);
      this.gbGroupItems.Controls.Add(this.label1);
      this.gbGroupItems.Controls.Add(this.btnMinimizeMaximizeGroupItems);
      this.gbGroupItems.Controls.Add(this.pnlListToolbar);
      this.gbGroupItems.Controls.Add(this.lbItems);
      this.gbGroupItems.Controls.Add(this.btnSelectGroup);
      this.gbGroupItems.Name = "gbGroupItems";
      this.gbGroupItems.TabStop = false;
      this.toolTip.SetToolTip(this.gbGroupItems, resources.GetString("gbGroupItems.ToolTip"));
      // 
      // rotatedGroupLabel
      // 
      resources.ApplyResources(this.rotatedGroupLabel, "rotatedGroupLabel");
      this.rotatedGroupLabel.Name = "rotatedGroupLabel";
      this.rotatedGroupLabel.RotationAngle = 90D;
      this.rotatedGroupLabel.TextDirection = FOG.Common.Controls.Direction.Ascending;
      this.rotatedGroupLabel.TextOrientation = FOG.Common.Controls.Orientation.Horizontal;
      this.toolTip.SetToolTip(this.rotatedGroupLabel, resources.GetString("rotatedGroupLabel.ToolTip"));
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
      // 
      // He7GroupParametersControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbGroupItems);
      this.Controls.Add(this.gbGroupContent);
      this.Controls.Add(this.gbAddItems);
      this.Name = "He7GroupParametersControl";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.gbGroupContent.ResumeLayout(false);
      this.gbGroupContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroupStatistics)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroupItems)).EndInit();
      this.gbAddItems.ResumeLayout(false);
      this.gbAddItems.PerformLayout();
      this.gbItemToAddTypes.ResumeLayout(false);
      this.pnlItemTypesToAdd.ResumeLayout(false);
      this.pnlItemTypesToAdd.PerformLayout();
      this.pnlListToolbar.ResumeLayout(false);
      this.gbGroupItems.ResumeLayout(false);
      this.gbGroupItems.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    #region He7GroupsDialogMediator - class

    /// <summary>
    /// Mediator for the dialog that forwards item events to the parent control.
    /// </summary>
    private class He7GroupsDialogMediator :	FogParametersListToControlMediator<IHe7Group>
    {
      private readonly He7GroupParametersControl m_parent;
      

      public He7GroupsDialogMediator(He7GroupParametersControl parent)
           
      {
        m_parent = parent;
      }

      #region OnItemChanged

      protected override void OnItemChanged(object sender, EventArgs e)
      {
        using (var waitCursor = new WaitCursorHelper().Start(false))
        {
          base.OnItemChanged(sender, e);
          m_parent.OnItemChanged();
        }
      }

      #endregion

      #region OnItemPropertyChanged

      protected override void OnItemPropertyChanged(object sender, EventArgs e)
      {
        base.OnItemPropertyChanged(sender, e);
        m_parent.OnItemPropertyChanged();
      }

      #endregion

      #region OnItemRenamed

      protected override void OnItemRenamed(object sender, RenameDatasetItemEventArgs e)
      {
        m_parent.OnItemRenamed(sender, e);
      }

      #endregion

      #region OnItemDeleted

      protected override void OnItemDeleted(object sender, DeleteDatasetItemsEventArgs e)
      {
        m_parent.OnItemDeleted(sender, e);
      }

      #endregion
    }

    #endregion

    #region m_selectedElementsStrategy - class

    /// <summary>
    /// Adds functionality that is needed in the He7GroupParametersControl.
    /// </summary>
    private class SelectedElementsStrategy
    {
      #region fields

      private bool m_checkEventInProcess;
 
      private readonly Dictionary<CheckBox, string[]> m_checkBoxBindings = new Dictionary<CheckBox, string[]>();

      #endregion

      #region public properties

      public Common.Controls.SelectionModificationControl SelectionModificationControl { get; set; }

      #endregion

      #region public methods

      public void AddCheckboxBinding(CheckBox checkbox, string elementName)
      {
        m_checkBoxBindings.Add(checkbox, new[] { elementName });
      }

      public void AddCheckboxBinding(CheckBox checkbox, params string[] elementNames)
      {
        m_checkBoxBindings.Add(checkbox, elementNames);
      }

      public void Initialize()
      {
        SelectionModificationControl.SelectAllClick += CheckAllButton_Click;
        SelectionModificationControl.SelectNoneClick += ButtonCheckNone_Click;
        SelectionModificationControl.InvertSelectionClick += CheckInvertButton_Click;
      }

      #endregion

      #region private methods

      private void ButtonCheckNone_Click(object sender, EventArgs e)
      {
        ProcessCheckedEvent(() =>
        {
          foreach (var checkbox in m_checkBoxBindings.Keys)
          {
            checkbox.Checked = false;
          }
        });
      }

      private void CheckAllButton_Click(object sender, EventArgs e)
      {
        ProcessCheckedEvent(() =>
        {
          foreach (var checkbox in m_checkBoxBindings.Keys)
          {
            checkbox.Checked = true;
          }
        });
      }

      private void CheckInvertButton_Click(object sender, EventArgs e)
      {
        ProcessCheckedEvent(() =>
        {
          foreach (var checkbox in m_checkBoxBindings.Keys)
          {
            checkbox.Checked = !checkbox.Checked;
          }
        });
      }

      #region GetSelectedElementNames

      public IList<string> GetSelectedElementNames()
      {
        return m_checkBoxBindings
        .Where(pair => pair.Key.Checked)
        .SelectMany(pair => pair.Value)
        .ToList();
      }

      public IEnumerable<string> GetAllInvolvedElementNames()
      {
        return m_checkBoxBindings
        .SelectMany(pair => pair.Value)
        .ToList();
      }

      #endregion

      private void ProcessCheckedEvent(Action method)
      {
        if (m_checkEventInProcess)
        {
          return;
        }

        m_checkEventInProcess = true;
        try
        {
          method.Invoke();
        }
        catch (Exception ex)
        {
          CommonUtils.ShowUnknownErrorMessage(null, ex); // this event should not throw an error
        }
        finally
        {
          m_checkEventInProcess = false;
        }
      }

      #endregion
    }

    #endregion

    #region fields

    private readonly SelectedGroupItemsTableStrategy m_selectedGroupItemsTableStrategy;
    private readonly GroupStatisticsStrategy m_statisticsTableStrategy;

    private readonly SelectedElementsStrategy m_selectedElementsStrategy;

    private readonly He7GroupsDialogMediator m_mediator;

    private bool m_groupItemsMinimized;

    private readonly int m_groupItemsGroupBoxOriginalWidth;

    private readonly int m_originalWidth;

    private const string GROUP_ITEMS_MINIMIZED_TASK = "Group items";
    private FOG.Common.ApplicationContext m_appContext;

    private readonly HashSet<string> m_pipeDerivedElementNames = new HashSet<string>
    {
      FogElementNames.Orifice,
      FogElementNames.Pump,
      FogElementNames.Weir,
      FogElementNames.Throttle,
      FogElementNames.Valve,
      FogElementNames.QController,
      FogElementNames.HController
    };

    private readonly EditModeOnlyControlsMediator m_editModeOnlyButtonMediator = new EditModeOnlyControlsMediator();

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.GroupBox gbGroupContent;
    private Common.FOGTextControl txtDescription;
    private Common.FOGTextControl txtName;
    protected System.Windows.Forms.Button btnSelectGroup;
    private System.Windows.Forms.Label lblGroupStatistics;
    protected System.Windows.Forms.Button btnDeleteFromGroup;
    private System.Windows.Forms.Label lbIncludedItems;
    private System.Windows.Forms.DataGridView dgvGroupStatistics;
    private System.Windows.Forms.DataGridView dgvGroupItems;
    private System.Windows.Forms.GroupBox gbAddItems;
    private System.Windows.Forms.GroupBox gbItemToAddTypes;
    private System.Windows.Forms.Panel pnlItemTypesToAdd;
    private System.Windows.Forms.CheckBox chkHController;
    private System.Windows.Forms.CheckBox chkThrottleType;
    private System.Windows.Forms.CheckBox chkQController;
    private System.Windows.Forms.CheckBox chkWeirType;
    private System.Windows.Forms.CheckBox chkPumpType;
    private System.Windows.Forms.CheckBox chkOrificeType;
    private System.Windows.Forms.CheckBox chkPipeType;
    private System.Windows.Forms.CheckBox chkManholeType;
    private System.Windows.Forms.CheckBox chkOutletType;
    private System.Windows.Forms.CheckBox chkBasinType;
    private System.Windows.Forms.CheckBox chkAddWithConnectedItems;
    private System.Windows.Forms.CheckBox chkAddSelection;
    protected System.Windows.Forms.Button btnAddItems;
    private System.Windows.Forms.Panel pnlListToolbar;
    private System.Windows.Forms.Button btnRename;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.ListBox lbItems;
    private System.Windows.Forms.DataGridViewTextBoxColumn colStatisticsAmount;
    private System.Windows.Forms.DataGridViewTextBoxColumn colStatisticsItemType;
    private System.Windows.Forms.DataGridViewTextBoxColumn colContentElementType;
    private System.Windows.Forms.DataGridViewTextBoxColumn colContentItemName;
    private System.Windows.Forms.CheckBox chkAddWithConnectedAreas;
    private System.Windows.Forms.CheckBox chkArea;
    private System.Windows.Forms.CheckBox chkValveType;
    private System.Windows.Forms.CheckBox chkPointSourceType;
    private System.Windows.Forms.Button btnCopy;
    protected System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.GroupBox gbGroupItems;
    private System.Windows.Forms.Button btnMinimizeMaximizeGroupItems;
    private System.Windows.Forms.Label label1;
    private Common.Controls.FogOrientedTextLabel rotatedGroupLabel;
    private Common.Controls.SelectionModificationControl selectionModificationControl1;
    private System.Windows.Forms.CheckBox chkSoakawayType;
    protected System.Windows.Forms.Button btnInsertToGroup;
    protected System.Windows.Forms.Button btnCopyFromGroup;
    private System.Windows.Forms.CheckBox chkStormwaterTreatment;
    private System.Windows.Forms.CheckBox chkRaingauge;
    protected System.Windows.Forms.Button btnDeleteElements;
    private CheckBox chkKeepConnectionNodes;
    private CheckBox chkStructure;
    #endregion
  }
#endregion
}
