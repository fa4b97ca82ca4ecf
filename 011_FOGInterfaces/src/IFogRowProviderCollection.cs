/*
 * Contract for a typed collection of row providers bound to one element. It can be edited in
 * batches and disposed, and it exposes a binding list for the UI, cloning, collection by row
 * status and a modification event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FOG.Interfaces
{
	/// <summary>
	/// Collection of row providers of one element.
	/// </summary>
	public interface IFogRowProviderCollection<T> : IFogList<T>, IEnumerable<T>, IBatchEditable, IDisposable where T : IFogObservableRowProvider
	{
		IFogElement Element { get; }
		/// <summary>
		/// Returns an IFogRowProviderLoadingExceptionBinding that pairs the added row with the
		/// exception raised for it.
		/// </summary>
		IFogRowProviderLoadingExceptionBinding AddRemovingIfFailed(T row);
		IFogRowProviderCollection<T> Clone(bool shallowClone);
		int Count { get; }
		string IdFieldFogName { get; set; }
		void ApplyAllRows();
		bool CheckIfCollectionHasBeenUpdated();
		IBindingList DataSource { get; }
		void ReplaceItems(Predicate<T> selector, IEnumerable<T> replacementItems);
		ISerializableFogRowProviders<T> CollectRowsOfStatus(FogRowStatuses status);
		IQueryStrategyForRowProviders<T> CreateQueryStrategy();
		IEnumerable<T> GetIncludingDeletedItems();
		event EventHandler<CollectionModifiedEventArgs> CollectionModified;
	}
}
