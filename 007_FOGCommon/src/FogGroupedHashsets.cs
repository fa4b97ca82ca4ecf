/*
 * Keeps named groups of distinct values, with each key mapped to a HashSet and a parallel list
 * recording the keys in the order they were first added. New keys are registered only through
 * AddNewSet, which updates both structures, so Count and Names stay in step with the dictionary.
 * Reading a missing key through the indexer creates an empty group, while ContainsName and
 * ContainsItem never do.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Common
{
  public sealed class FogNamedHashsets<T> : FogGroupedHashsets<string, T>
  {
    public FogNamedHashsets<T> Clone()
    {
      var newHashets = new FogNamedHashsets<T>();
      // Names keeps insertion order, so the clone lists its groups in the same order; each group
      // is rebuilt as a new set from an array of the source's elements, so later adds or removes
      // on either side don't affect the other.
      foreach (var name in Names)
      {
        //We know the AddSet wll either handle cloning these, hence this is OK.
        newHashets.AddSetKnowToBeNew(name, this[name].ToArray());
      }
      return newHashets;
    }
  }

  public class FogGroupedHashsets<TKey, TValue>
  {
    private readonly Dictionary<TKey, HashSet<TValue>> m_containedItems =
        new Dictionary<TKey, HashSet<TValue>>();
    /// <summary>
    /// Gives Names and Count a stable insertion order, which the dictionary itself does not
    /// promise.
    /// </summary>
    private readonly List<TKey> m_itemNames = new List<TKey>();

    public void AddItem(TKey title, TValue item)
    {
      if (!m_containedItems.TryGetValue(title, out HashSet<TValue> hs))
        hs = AddNewSet(title);

      //HashSet handles whether the item already exists
      if (!hs.Contains(item))
        hs.Add(item);
    }

    public void AddItems(TKey title, IEnumerable<TValue> list)
    {
      if (!m_containedItems.TryGetValue(title, out HashSet<TValue> hs))
        hs = AddNewSet(title);

      foreach (TValue a in list)
      {
        if (!hs.Contains(a))
          hs.Add(a);
      }
    }

    /// <summary>Use when you know the set does not exist</summary>
    public void AddSetKnowToBeNew(TKey title, params TValue[] list)
    {
      AddNewSet(title, list);
    }

    /// <summary>
    /// Callers must pass a title not yet present, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    private HashSet<TValue> AddNewSet(TKey title, params TValue[] list)
    {
      m_itemNames.Add(title);

      // Calling with no extra arguments passes an empty array, so null only arrives when passed
      // explicitly; both cases give an empty set.
      HashSet<TValue> hs = list != null ? new HashSet<TValue>(list) : new HashSet<TValue>();

      m_containedItems.Add(title, hs);
      return hs;
    }

    public int Count => m_itemNames.Count;

    public IEnumerable<TValue> this[TKey name]
    {
      get
      {
        // Unlike ContainsName, reading a missing key adds an empty group, so a lookup raises Count
        // by one and appends to Names.
        if (!m_containedItems.TryGetValue(name, out HashSet<TValue> hs))
          hs = AddNewSet(name);

        return hs;
      }
    }

    public bool ContainsName(TKey name)
    {
      return m_containedItems.ContainsKey(name);
    }

    public bool ContainsItem(TKey name, TValue item)
    {
      if (!m_containedItems.TryGetValue(name, out HashSet<TValue> hs))
        return false;

      return hs.Contains(item);
    }

    /// <summary>
    /// Returns the live list, so any change made through it also changes Count and the indexer's
    /// order without touching the dictionary.
    /// </summary>
    public IList<TKey> Names => m_itemNames;

    public void Clear()
    {
      m_containedItems.Clear();
      m_itemNames.Clear();
    }

    public void RemoveItem(TKey name, TValue item)
    {
      if (!m_containedItems.TryGetValue(name, out HashSet<TValue> hs))
        return;

      // A group emptied this way keeps its key in Names and still counts toward Count.
      hs.Remove(item);
    }
  }
}
