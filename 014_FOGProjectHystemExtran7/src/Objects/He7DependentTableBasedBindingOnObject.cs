/*
 * Holds the per-object state of a curve binding. CurrentItem is the curve being edited,
 * m_associatedCurves caches one curve per type, and m_curvesUnderControl collects every curve this
 * object has touched. A subclass initializer seeds that state through SetAndRegisterCurrentItems
 * or SetAndRegisterCurrentItem. OnTypeChanged and ShowForObject fetch or create curves through the
 * cache, and DependencyModified signals edits or an inconsistent original binding. OnObjectSaved
 * runs last: it deletes data of wrong types, applies pending row changes, saves the current curve
 * and narrows the tracked state down to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Objects
{
  internal abstract class He7DependentTableBasedBindingOnObject<T>
    where T : struct
  {
    /// <summary>
    /// Keyed by type, so switching back to a type seen before reuses the same item instead of
    /// reloading it.
    /// </summary>
    protected readonly Dictionary<T, IFogDatabaseTableBasedSpecialItem> m_associatedCurves =
      new Dictionary<T, IFogDatabaseTableBasedSpecialItem>();

    /// <summary>
    /// Assigned by the subclass InitializeForObject and null before that call.
    /// </summary>
    protected IFogRowProviderCollection<IFogDatabaseTableBasedSpecialItem> m_curvesUnderControl;

    protected abstract IFogDatabaseTableBasedSpecialItem GetOrCreateAssociatedCurveFromDataset(T type);

    public event EventHandler DependencyModified;

    public He7DependentTableBasedBinding<T> GeneralBinding { get; set; }

    public IFogObject Owner { get; set; }

    public IFogDatabaseTableBasedSpecialItem CurrentItem { get; protected set; }

    public bool IsOriginalBindingErroneous { get; protected set; }

    protected void OnDependencyModified()
    {
      var handler = DependencyModified;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// More than one loaded item marks the binding erroneous and raises DependencyModified. For
    /// example, two rows for one owner set the flag, and the first row that is not deleted becomes
    /// CurrentItem. Rows in Deleted status are switched to Modified and added, so DeleteOldCurves
    /// later applies them among the Modified rows.
    /// </summary>
    protected void SetAndRegisterCurrentItems(IFogRowProviderCollection<IFogDatabaseTableBasedSpecialItem> newItems, T? type)
    {
      IsOriginalBindingErroneous = newItems.Count() > 1;
      if (IsOriginalBindingErroneous)
      {
        OnDependencyModified();
      }
      foreach (var item in newItems)
      {
        m_curvesUnderControl.Add(item);
      }
      foreach (var markedForDeletionItem in newItems.CollectRowsOfStatus(FogRowStatuses.Deleted))
      {
        markedForDeletionItem.Row.RowStatus = FogRowStatuses.Modified;
        m_curvesUnderControl.Add(markedForDeletionItem);
      }
      
      CurrentItem = m_curvesUnderControl.FirstOrDefaultNotDeletedItem();
      if (CurrentItem != null && type != null)
      {
        m_associatedCurves[type.Value] = CurrentItem;
      }
    }

    /// <summary>
    /// A null item is not added to the collection. The cache is updated only when both the item and
    /// the type are non-null.
    /// </summary>
    protected void SetAndRegisterCurrentItem(IFogDatabaseTableBasedSpecialItem newItem, T? type)
    {
      if (newItem != null)
      {
        m_curvesUnderControl.Add(newItem);
      }
      CurrentItem = newItem;
      if (CurrentItem != null && type != null)
      {
        m_associatedCurves[type.Value] = CurrentItem;
      }
    }

    /// <summary>
    /// A null type clears CurrentItem but leaves the cache and collection alone, so earlier curves
    /// stay tracked until the object is saved.
    /// </summary>
    public void OnTypeChanged(T? newType)
    {
      if (newType != null)
      {
        CurrentItem = GetOrCreateAssociatedCurve(newType.Value);
      }
      else
      {
        CurrentItem = null;
      }
    }

    /// <summary>
    /// A cache hit returns without touching any dataset. A miss asks the subclass for the item,
    /// then adds it to both the collection and the cache.
    /// </summary>
    protected IFogDatabaseTableBasedSpecialItem GetOrCreateAssociatedCurve(T type)
    {
      IFogDatabaseTableBasedSpecialItem curve;
      if (m_associatedCurves.TryGetValue(type, out curve))
      {
        return curve;
      }
      var curveDataset = GetOrCreateAssociatedCurveFromDataset(type);
      m_curvesUnderControl.Add(curveDataset);
      m_associatedCurves[type] = curveDataset;
      return curveDataset;
    }

    /// <summary>
    /// Only the current item gets the new id; curves cached for other types keep the old one.
    /// </summary>
    public void OnOwnerRenamed(string oldName, string newName)
    {
      if (CurrentItem != null)
      {
        CurrentItem.AssignId(newName);
      }
    }

    public void DeleteAssociatedCurves()
    {
      GeneralBinding.DeleteAssociatedCurve(Owner);
    }

    public T? GetCurveType()
    {
      return GeneralBinding.Definition.GetCurveType(Owner);
    }

    public T? GetCurveType(string propertyName, object propertyValue)
    {
      return GeneralBinding.Definition.GetCurveType(propertyName, propertyValue);
    }

    /// <summary>
    /// Throws when the owner has no curve type, and creates the current curve lazily if none is
    /// set. After the modal dialog closes, any row status other than Unchanged raises
    /// DependencyModified.
    /// </summary>
    public void ShowForObject(IWin32Window ownerDialog, IFogSpecialObjectTableLayout format = null)
    {
      var newCurveType = GeneralBinding.Definition.GetCurveType(Owner);
      if (newCurveType == null)
      {
        throw new InvalidOperationException("No curve can be associated with owner object");
      }
      if (CurrentItem == null)
      {
        CurrentItem = GetOrCreateAssociatedCurve(newCurveType.Value);
      }
      if (format == null)
      {
        GeneralBinding.ShowCurveForObject(CurrentItem, Owner, ownerDialog);
      }
      else
      {
        GeneralBinding.ShowCurveForObject(CurrentItem, Owner, ownerDialog, format);
      }
      //Check was CurrentItem changed or not
      if (CurrentItem.Row.RowStatus != FogRowStatuses.Unchanged)
      {
        OnDependencyModified();
      }
    }

    /// <summary>
    /// Order matters: wrong-type data is removed first, then stale tracked curves are applied, and
    /// finally the current curve is written.
    /// </summary>
    public void OnObjectSaved()
    {
      GeneralBinding.DeleteAssociatedTabularDataOfWrongTypes(Owner);
      DeleteOldCurves();
      
      if (CurrentItem != null)
      {
        GeneralBinding.SaveCurveForObject(CurrentItem, Owner);
      }
    }

    /// <summary>
    /// Passes every tracked curve that is not deleted and not current to Remove. It then applies
    /// only the Modified rows through a separate collection and resets the cache and collection to
    /// the current curve. For example, with cache {A: a, B: b} and current b, a is passed to Remove
    /// and afterwards only b is tracked. If CurrentItem is null or missing from the cache, both end
    /// up empty.
    /// </summary>
    private void DeleteOldCurves()
    {
      var toBeRemoved = m_curvesUnderControl.WithoutDeletedItems().Where(c => c != CurrentItem).ToArray();      
      m_curvesUnderControl.Remove(toBeRemoved);
      var newCouc = new SimpleRowProviderCollection<IFogDatabaseTableBasedSpecialItem>(m_curvesUnderControl.Element);
      foreach (var modifiedItem in m_curvesUnderControl.CollectRowsOfStatus(FogRowStatuses.Modified))
      {
        newCouc.Add(modifiedItem);
      }
      newCouc.ApplyAllRows();
      var actualCurve = m_associatedCurves.FirstOrDefault(p => p.Value == CurrentItem);
      m_associatedCurves.Clear();
      m_curvesUnderControl.Clear();
      if (actualCurve.Value != null)
      {
        m_associatedCurves.Add(actualCurve.Key, actualCurve.Value);
        m_curvesUnderControl.Add(actualCurve.Value);
      }
    }
  }
}
