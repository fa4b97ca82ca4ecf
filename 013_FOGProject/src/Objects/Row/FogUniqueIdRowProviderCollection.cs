/*
 * Keeps a lookup from each row provider's string id to the provider on top of the base collection,
 * and enforces that ids are unique. Registering a row adds its id, removing a created row drops
 * it, and a change to the id field moves the entry and raises ItemRenamed. During a save,
 * UpdateRowAction and DeleteRowAction only record old-to-new and deleted ids in a
 * ForeignReferencesUpdater. PostUpdateAction then applies them and starts a fresh updater. When
 * m_idFieldIndex is negative, all id handling is skipped and only the base behaviour runs.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Objects.Row
{
	public class FogUniqueIdRowProviderCollection<T> : SimpleRowProviderCollection<T>, IFogRowUniqueIdProviderCollection<T> where T : class, IFogObservableRowProvider
	{
		#region Private fields
		/// <summary>
		/// Collects id changes for one save and is replaced once PostUpdateAction has applied them.
		/// </summary>
		private ForeignReferencesUpdater<string> m_foreignReferencesUpdater;
		#endregion

		#region Prototected fields

		protected IDictionary<string, T> m_rowProviderByStringId = new Dictionary<string, T>();
		#endregion

		public FogUniqueIdRowProviderCollection(IFogElement element)
			: base(element)
		{
			m_foreignReferencesUpdater = new ForeignReferencesUpdater<string>(Element);
		}

		protected override void RegisterNewRowAction(T rowProvider)
		{
			// A negative index means the element has no id field, so no uniqueness is enforced.
			if (m_idFieldIndex < 0)
			{
				base.RegisterNewRowAction(rowProvider);
				return;
			}

			string id = GetId(rowProvider);
			// Checked before the base registration, so a duplicate id leaves the base collection
			// untouched.
			if (m_rowProviderByStringId.ContainsKey(id))
			{
				throw new NotUniqueIdException(String.Format(FOG.Common.Properties.Resources.NOT_UNIQUE_ITEM_IS_FOUND_TEMPLATE, id, Element.DBName));
			}
			base.RegisterNewRowAction(rowProvider);

			// Added after the base call, so if the base throws, the dictionary gets no entry.
			m_rowProviderByStringId.Add(id, rowProvider);
		}

		protected override void RemoveCreatedRowProviderAction(T rowProvider)
		{
			base.RemoveCreatedRowProviderAction(rowProvider);
			if (m_idFieldIndex < 0)
			{
				return;
			}
			//Registered item is deleted
			m_rowProviderByStringId.Remove(GetId(rowProvider));
		}

		protected override void UpdateRowAction(ESRI.ArcGIS.Geodatabase.IRow row, T fogRow)
		{
			base.UpdateRowAction(row, fogRow);
			if (m_idFieldIndex < 0)
			{
				return;
			}
			// Compares the id stored in the geodatabase row with the provider's current id; a null
			// stored id becomes a null string, so any non-null new id counts as a change.
			var oldValue = GdbUtils.GetRowValue(row, Element.Fields.FindESRIIndex(m_idFieldName));
			string oldIdValue = (oldValue == null) ? null : oldValue.ToString();
			string newIdValue = GetId(fogRow);
			if (oldIdValue != newIdValue)
			{
				m_foreignReferencesUpdater.AddNewValue(oldIdValue, newIdValue);
			}
		}

		protected override void DeleteRowAction(ESRI.ArcGIS.Geodatabase.IRow row)
		{
			base.DeleteRowAction(row);
			if (m_idFieldIndex < 0)
			{
				return;
			}
			var oldValue = GdbUtils.GetRowValue(row, Element.Fields.FindESRIIndex(m_idFieldName));
			string oldIdValue = (oldValue == null) ? null : oldValue.ToString();
			// A null stored id is recorded as a null deleted value.
			m_foreignReferencesUpdater.AddDeletedValue(oldIdValue);
		}

		protected override void PostUpdateAction()
		{
			base.PostUpdateAction();
			m_foreignReferencesUpdater.UpdateReferences();
			// A new updater per save, so changes already applied are not replayed on the next
			// save.
			m_foreignReferencesUpdater = new ForeignReferencesUpdater<string>(Element);
		}

		protected override void OnRowValueChanged(T sender, string propertyName, object previousValue)
		{
			base.OnRowValueChanged(sender, propertyName, previousValue);
			if (propertyName != m_idFieldName)
			{
				return;
			}
			// previousValue is the id before the edit and Row.ID the id after it, e.g. "A" then
			// "B".
			OnRename(previousValue.ToString(), ((IFogRowProvider)sender).Row.ID);
		}

		#region Overrides of AbstractFogRowProviderCollection

		public override void Clear()
		{
			base.Clear();
			m_rowProviderByStringId.Clear();
		}

		#endregion

		#region Members of IFogRowUniqueIdProviderCollection

		public T GetById(string id)
		{
			T result;
			// Gives null when the id is not registered, because T is a class.
			m_rowProviderByStringId.TryGetValue(id, out result);
			return result;
		}

		public bool ContainsId(string id)
		{
			return m_rowProviderByStringId.ContainsKey(id);
		}

		public void Rename(string oldName, string newName)
		{
			// An id already used by another provider is refused before the row value is touched.
			if (oldName != newName && m_rowProviderByStringId.ContainsKey(newName))
				throw new ArgumentException();
			// An oldName that is not registered throws KeyNotFoundException from the dictionary
			// indexer.
			m_rowProviderByStringId[oldName].Row[m_idFieldIndex] = newName;
		}

		private void OnRename(
			string oldName,
			string newName)
		{
			//It is possible that OnHeaderRowChanged event is raised even without header changed: like saving the same header name twice
			if (oldName == newName)
			{
				return;
			}
			//It's a programmatic error to rename an object to an Id that's already being used.
			if (m_rowProviderByStringId.ContainsKey(newName))
			{
				throw new ArgumentException();
			}
			var rowProvider = m_rowProviderByStringId[oldName];
			m_rowProviderByStringId.Remove(oldName);
			m_rowProviderByStringId.Add(newName, rowProvider);

			OnItemRenamed(rowProvider, oldName);
		}

		public event EventHandler ItemRenamed;
		protected void OnItemRenamed(T rowProvider, string oldId)
		{
			if (ItemRenamed != null)
			{
				ItemRenamed(this, new ItemRenameEventArgs<T>(rowProvider, oldId));
			}
		}

		public event EventHandler ItemCopied;
		protected void OnItemCopied(T oldItem, T newItem)
		{
			if (ItemCopied != null)
			{
				ItemCopied(this, new RowProviderItemCopiedEventArgs<T> { NewItem = newItem, OldItem = oldItem});
			}
		}

		#endregion


		public IEnumerable<IDistinguishable> AsDistinguishable()
		{
			return m_rowProviderList.AsDistinguishable();
		}

		protected string GetId(T rowProvider)
		{
			// Formats the id field value with ToString, so numeric ids are looked up by their
			// text.
			return rowProvider.Row.GetValue(m_idFieldIndex).ToString();
		}

		protected override IFogRowProviderCollection<T> MakeNewCollection()
		{
			return new FogUniqueIdRowProviderCollection<T>(Element);
		}

		public override void Dispose()
		{
			base.Dispose();
			m_rowProviderByStringId = null;
		}

	}

	/// <summary>
	/// Carries the source and the resulting provider for ItemCopied.
	/// </summary>
	public class RowProviderItemCopiedEventArgs<T> : EventArgs where T : IFogObservableRowProvider
	{
		public T OldItem { get; set; }
		public T NewItem { get; set; }
	}

	public class FogUniqueSubtypeIdRowProviderCollection<T> : FogUniqueIdRowProviderCollection<T> where T : class, IFogObservableRowProvider
	{
		public FogUniqueSubtypeIdRowProviderCollection(IFogElement element) : base(element)
		{
		}

		protected override void RegisterNewRowAction(T rowProvider)
		{
			base.RegisterNewRowAction(rowProvider);
			// The subtype value is written only after the row has passed id registration.
			rowProvider.Row[SubtypeFieldName] = SubtypeFieldValue;
		}

		public string SubtypeFieldName { get; private set; }
		public object SubtypeFieldValue { get; private set; }

		public void BindToSubtype(string fieldName, object value)
		{
			// Clears before rebinding, so rows loaded for another subtype do not remain.
			Clear();
			SubtypeFieldName = fieldName;
			SubtypeFieldValue = value;
		}

		public override IQueryStrategyForRowProviders<T> CreateQueryStrategy()
		{
			return new SubtypeQueryStrategyForRowProviders<T>(Element, SubtypeFieldName, SubtypeFieldValue);
		}

		protected override IFogRowProviderCollection<T> MakeNewCollection()
		{
			var newCollection = new FogUniqueSubtypeIdRowProviderCollection<T>(Element);
			// The new collection keeps this collection's subtype binding.
			newCollection.BindToSubtype(SubtypeFieldName, SubtypeFieldValue);
			return newCollection;
		}
	}
}
