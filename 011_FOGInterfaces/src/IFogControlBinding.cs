using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Manages connection between form controls and data item members. 
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public interface IFogControlBinding<T> : IDisposable
		where T : class
	{
		/// <summary>
		/// Call Initialize before the first item is connected; dispose to detach.
		/// </summary>
		void Initialize();
		/// <summary>
		/// Rebinds to a different item.
		/// </summary>
		void OnItemChanged(T item);
		/// <summary>
		/// Refreshes controls after a property of the item changed.
		/// </summary>
		void OnItemPropertyChanged(T item);
		/// <summary>
		/// Disconnect and reconnect let the item be changed without control events writing back.
		/// </summary>
		void DisconnectCurrentItem();
		void ConnectToCurrentItem();
	}
}
