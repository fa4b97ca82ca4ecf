/*
 * Connects time-series datasets to owner objects. The general binding asks its Definition for the
 * owner's curve type and then reads the dataset for that type from a newly initialized
 * He7TimeSeriesWorkspace built on Structure. It uses that dataset to delete, save and edit curves.
 * CreateBindingForObject hands out a per-object binding that shares this general binding. That
 * binding's InitializeForObject loads the owner's rows, and it loads or creates further curves on
 * demand when the curve type changes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.Objects
{
  /// <summary>
  /// Specializes the generic binding definition for TimeSeriesTypes and adds no members of its own.
  /// </summary>
  internal abstract class He7DependentTimeSerieBindingDefinition : He7DependentTableBasedBindingDefinition<TimeSeriesTypes>
  {
  }

  internal class He7DependentTimeSerieBinding : He7DependentTableBasedBinding<TimeSeriesTypes>
  {
    /// <summary>
    /// The per-object binding's curve collection stays null until InitializeForObject runs, so call
    /// that before any other member of the returned binding.
    /// </summary>
    public He7DependentTimeSerieBindingOnObject CreateBindingForObject(IFogObject owner)
    {
      return new He7DependentTimeSerieBindingOnObject {Owner = owner, GeneralBinding = this};
    }

    /// <summary>
    /// A null or empty list returns before any workspace is built. Names with a null ID are
    /// skipped, so three names with one null ID delete two rows.
    /// </summary>
    protected override void DeleteAssociatedCurve(TimeSeriesTypes timeSerieType, IFogGroupObjectNamesList objectNamesToDelete)
    {
      if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
      {
        return;
      }

      var dataset = GetTimeSerieDataset(timeSerieType);
      var deletedIds = objectNamesToDelete.Cast<IFOGObjectName>().Where(deletedName => deletedName.ID != null).Select(deletedName => deletedName.ID);
      dataset.DeleteItems(deletedIds);
    }

    public override void ShowCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject, IWin32Window ownerDialog)
    {
      ShowCurveForObject(tabularData, ownerObject, ownerDialog, null);
    }

    /// <summary>
    /// A null item throws before the try block, so the caller sees it directly. Any later
    /// exception, including a missing dataset, is shown through ShowUnknownErrorMessage and then
    /// swallowed. Nothing is written to the dataset here; persisting happens in SaveCurveForObject.
    /// </summary>
    public override void ShowCurveForObject(IFogDatabaseTableBasedSpecialItem timeSerie, IFogObject ownerObject, IWin32Window ownerDialog, IFogSpecialObjectTableLayout format)
    {
      if (timeSerie == null)
      {
        throw new ArgumentNullException("timeSerie");
      }

      try
      {
        var dataset = GetTimeSerieDataset(ownerObject);
        if (dataset == null)
        {
          throw new InvalidOperationException("No time serie can be specified for the outlet type");
        }

        using (var dialog = new He7TimeSeriesEditorDialog(Structure.Extension))
        {
          // When the caller gives no format, the layout of the dataset's type is used.
          dialog.SelectedFormat = format ?? dataset.DatasetType.TableLayout;
          dialog.SelectedTimeSerie = timeSerie;
          dialog.ShowDialog(ownerDialog);
        }
      }
      catch (Exception exc)
      {
        CommonUtils.ShowUnknownErrorMessage(ownerDialog, exc);
      }
    }

    public override void SaveCurveForObject(IFogDatabaseTableBasedSpecialItem timeSerie, IFogObject ownerObject)
    {
      if (timeSerie == null)
      {
        throw new ArgumentNullException("timeSerie");
      }

      // The dataset is picked from the owner's curve type at save time, so an owner whose type has
      // changed writes into the dataset for the new type.
      var dataset = GetTimeSerieDataset(ownerObject);

      dataset.UpdateOrInsertSingleItem(timeSerie);
    }

    public override void DeleteCurve(TimeSeriesTypes type, IFogDatabaseTableBasedSpecialItem curveItem)
    {
      // Builds the workspace inline, the same way GetTimeSerieDataset does, and deletes the row
      // matching curveItem.ID.
      var workspace = new He7TimeSeriesWorkspace();
      workspace.Initialize(Structure);
      workspace[type].DeleteItems(new[] {curveItem.ID});
    }

    /// <summary>
    /// Returns null when the owner has no curve type. Otherwise only the owner's row is loaded,
    /// rows that fail to load are dropped, and each failure is traced with its row OID.
    /// </summary>
    internal IHe7TimeSeriesDataset GetTimeSerieDatasetInitializedForObjectOnly(IFogObject ownerObject)
    {
      var dataset = GetTimeSerieDataset(ownerObject);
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

    private IHe7TimeSeriesDataset GetTimeSerieDataset(IFogObject ownerObject)
    {
      var curveType = Definition.GetCurveType(ownerObject);
      return curveType == null ? null : GetTimeSerieDataset(curveType.Value);
    }

    /// <summary>
    /// Each call builds and initializes a new workspace and indexes it by type.
    /// </summary>
    public IHe7TimeSeriesDataset GetTimeSerieDataset(TimeSeriesTypes timeSerieType)
    {
      var workspace = new He7TimeSeriesWorkspace();
      workspace.Initialize(Structure);
      return workspace[timeSerieType];
    }
  }

  internal class He7DependentTimeSerieBindingOnObject : He7DependentTableBasedBindingOnObject<TimeSeriesTypes>
  {
    public new He7DependentTimeSerieBinding GeneralBinding
    {
      get { return (He7DependentTimeSerieBinding)base.GeneralBinding; }
      set { base.GeneralBinding = value; }
    }

    /// <summary>
    /// Binds the curve collection to the "TimeSeriesSet" structure element. With no dataset,
    /// CurrentItem stays null; otherwise the loaded rows are registered under the dataset's type
    /// code.
    /// </summary>
    public void InitializeForObject()
    {
      var dataset = GeneralBinding.GetTimeSerieDatasetInitializedForObjectOnly(Owner);
      m_curvesUnderControl = new SimpleRowProviderCollection<IFogDatabaseTableBasedSpecialItem>(Owner.Structure["TimeSeriesSet"]);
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
    /// Runs only when the type has no cached curve. It returns the first loaded item whatever its
    /// row status, or creates a new item when nothing was loaded.
    /// </summary>
    protected override IFogDatabaseTableBasedSpecialItem GetOrCreateAssociatedCurveFromDataset(TimeSeriesTypes type)
    {
      var dataset = GeneralBinding.GetTimeSerieDataset(type);

      dataset.LoadSingleItem(Owner.ID);
      if (dataset.Items.Any())
      {
        return dataset.Items.First();
      }

      return dataset.CreateNewItem();
    }
  }
}
