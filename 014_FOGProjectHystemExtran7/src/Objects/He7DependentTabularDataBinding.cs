/*
 * Connects tabular-data datasets to owner objects in the same way as the time-series binding, but
 * through He7TabularDataWorkspace. Each dataset lookup goes from the owner's curve type, via
 * Definition, to a newly initialized workspace indexed by that type. Before the editor dialog
 * opens, Definition prepares the item for display, and validation errors are shown as plain
 * messages. The per-object binding tracks its curves against the "TabularData" structure element.
 * When it fetches a curve from a dataset, it skips rows marked deleted and traces rows that fail
 * to load.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.Objects
{
  internal class He7DependentTabularDataBinding : He7DependentTableBasedBinding<TabularDataTypes>
  {
    /// <summary>
    /// Call InitializeForObject on the returned binding before using it, since its curve collection
    /// is set there.
    /// </summary>
    public He7DependentTabularDataBindingOnObject CreateBindingForObject(IFogObject owner)
    {
      return new He7DependentTabularDataBindingOnObject { Owner = owner, GeneralBinding = this };
    }
    
    /// <summary>
    /// Returns early on a null or empty list. Names whose ID is null are skipped before the IDs are
    /// deleted.
    /// </summary>
    protected override void DeleteAssociatedCurve(TabularDataTypes tabularDataType, IFogGroupObjectNamesList objectNamesToDelete)
    {
      if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
      {
        return;
      }

      var dataset = GetTabularDataDataset(tabularDataType);

      var deletedIds = objectNamesToDelete.Cast<IFOGObjectName>().Where(deletedName => deletedName.ID != null).Select(deletedName => deletedName.ID);
      dataset.DeleteItems(deletedIds);
    }

    /// <summary>
    /// Deletes the row matching curveItem.ID from the dataset of the given type.
    /// </summary>
    public override void DeleteCurve(TabularDataTypes tabularDataType, IFogDatabaseTableBasedSpecialItem curveItem)
    {
      var dataset = GetTabularDataDataset(tabularDataType);
      dataset.DeleteItems(new[] { curveItem.ID });
    }

    public override void ShowCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject, IWin32Window ownerDialog)
    {
      ShowCurveForObject(tabularData, ownerObject, ownerDialog, null);
    }

    /// <summary>
    /// A null item throws before the try block. A FogValidationException is shown with its message,
    /// and any other exception goes to ShowUnknownErrorMessage; both are swallowed.
    /// </summary>
    public override void ShowCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject, IWin32Window ownerDialog, IFogSpecialObjectTableLayout format)
    {
      if (tabularData == null)
      {
        throw new ArgumentNullException("tabularData");
      }

      try
      {
        var dataset = GetTabularDataset(ownerObject);
        if (dataset == null)
        {
          throw new InvalidOperationException("No time serie can be specified for the outlet type");
        }

        using (var dialog = new He7TabularDataDialog(Structure.Extension))
        {
          // A null format falls back to the table layout of the dataset's type.
          dialog.SelectedFormat = format ?? dataset.DatasetType.TableLayout;
          // Runs before the item is handed to the dialog, so the editor opens on the item as
          // Definition has adjusted it for this owner.
          Definition.UpdateCurveForVisualization(ownerObject, tabularData);
          dialog.SelectedTabularItem = tabularData;
          dialog.ShowDialog(ownerDialog);
        }
      }
      catch (FogValidationException exc)
      {
        CommonUtils.ShowErrorMessage(ownerDialog, exc.Message);
      }
      catch (Exception exc)
      {
        CommonUtils.ShowUnknownErrorMessage(ownerDialog, exc);
      }
    }

    public override void SaveCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject)
    {
      if (tabularData == null)
      {
        throw new ArgumentNullException("tabularData");
      }

      // The dataset follows the owner's curve type at save time, not the type the item was created
      // for.
      var dataset = GetTabularDataset(ownerObject);

      dataset.UpdateOrInsertSingleItem(tabularData);
    }

    /// <summary>
    /// Returns null when the owner has no curve type. Otherwise only the owner's row is loaded,
    /// failed rows are removed, and each failure is traced with its OID.
    /// </summary>
    internal IHe7TabularDataDataset GetTabularDataDatasetInitializedForObjectOnly(IFogObject ownerObject)
    {
      var dataset = GetTabularDataset(ownerObject);
      if (dataset == null)
      {
        return null;
      }

      var loadingResult = dataset.LoadSingleItemRemovingFailures(ownerObject.ID);
      foreach (var failure in loadingResult.Errors)
      {
        Trace.WriteLine(string.Format("Row {0} is failed to be loaded: {1}", failure.Provider.Row.OID, failure.LoadingException));
      }
      return dataset;
    }

    private IHe7TabularDataDataset GetTabularDataset(IFogObject ownerObject)
    {
      var curveType = Definition.GetCurveType(ownerObject);
      return curveType == null ? null : GetTabularDataDataset(curveType.Value);
    }

    /// <summary>
    /// Each call builds and initializes a new workspace, then indexes it by type.
    /// </summary>
    public IHe7TabularDataDataset GetTabularDataDataset(TabularDataTypes tabularDataType)
    {
      var workspace = new He7TabularDataWorkspace();
      workspace.Initialize(Structure);
      return workspace[tabularDataType];
    }
  }

  internal class He7DependentTabularDataBindingOnObject : He7DependentTableBasedBindingOnObject<TabularDataTypes>
  {
    public new He7DependentTabularDataBinding GeneralBinding
    {
      get { return (He7DependentTabularDataBinding)base.GeneralBinding; }
      set { base.GeneralBinding = value; }
    }

    public void InitializeForObject()
    {
      var dataset = GeneralBinding.GetTabularDataDatasetInitializedForObjectOnly(Owner);
      // The collection is bound to the "TabularData" structure element. Loaded rows are registered
      // under the dataset's type code, and a missing dataset leaves CurrentItem null.
      m_curvesUnderControl = new SimpleRowProviderCollection<IFogDatabaseTableBasedSpecialItem>(Owner.Structure["TabularData"]);
      if (dataset == null)
      {
        SetAndRegisterCurrentItem(null, null);
      }
      else
      {
        SetAndRegisterCurrentItems(dataset.Items, dataset.DatasetType.Code);
      }
    }

    /// <summary>
    /// Runs only on a cache miss for the type. It loads the owner's row and traces load failures.
    /// </summary>
    protected override IFogDatabaseTableBasedSpecialItem GetOrCreateAssociatedCurveFromDataset(TabularDataTypes type)
    {
      var dataset = GeneralBinding.GetTabularDataDataset(type);

      var loadingResult = dataset.LoadSingleItemRemovingFailures(Owner.ID);
      foreach (var failure in loadingResult.Errors)
      {
        Trace.WriteLine(string.Format("Row {0} is failed to be loaded: {1}", failure.Provider.Row.OID, failure.LoadingException));
      }
      // Rows marked deleted are skipped, so an owner whose only row is deleted gets a newly
      // created item.
      var notDeletedItem = dataset.Items.FirstOrDefaultNotDeletedItem();
      if (notDeletedItem != null)
      {
        return notDeletedItem;
      }

      return dataset.CreateNewItem();
    }
  }
}
