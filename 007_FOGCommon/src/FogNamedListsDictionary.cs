/*
 * Keeps named lists that, unlike the hash-set groups, allow duplicate items and keep their order;
 * a separate key list in insertion order backs Count and Names, and both AddItem and the indexer
 * create a missing list through AddNewList.
 */
using System.Collections.Generic;

namespace FOG.Common
{
  public sealed class FogNamedListsDictionary<T>
  {
    private readonly Dictionary<string, List<T>> m_containedItems = new Dictionary<string, List<T>>();
    private readonly List<string> m_itemNames = new List<string>();

    public void AddItem(string title, T item)
    {
      if (!m_containedItems.TryGetValue(title, out List<T> items))
        items = AddNewList(title);

      items.Add(item);
    }

    /// <summary>
    /// Public, so callers can seed a list directly; a title already present makes Dictionary.Add
    /// throw.
    /// </summary>
    public List<T> AddNewList(string title, params T[] list)
    {
      m_itemNames.Add(title);

      List<T> items = list != null ? new List<T>(list) : new List<T>();

      m_containedItems.Add(title, items);
      return items;
    }

    public int Count => m_itemNames.Count;

    public IList<T> this[string name]
    {
      get
      {
        // Reading a missing name creates and registers an empty list; the stored list itself is
        // returned, so changes made through it persist.
        if (!m_containedItems.TryGetValue(name, out List<T> items))
          items = AddNewList(name);

        return items;
      }
    }

    public bool ContainsName(string name)
    {
      return m_containedItems.ContainsKey(name);
    }

    public IList<string> Names => m_itemNames;
  }
}
