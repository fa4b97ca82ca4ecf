/*
 * Carries an observable row provider together with an id of IFogUniqueRowId type.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
	public class RowProviderItemRenameEventArgs<TRowId, TRow> : EventArgs where TRowId : IFogUniqueRowId where TRow : IFogObservableRowProvider
	{
		public TRow Item { get; set; }
		public TRowId OldId { get; set; }
	}
}
