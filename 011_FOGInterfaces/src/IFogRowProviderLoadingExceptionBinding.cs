using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Binds a row provider to the exception raised while loading it.
	/// </summary>
	public interface IFogRowProviderLoadingExceptionBinding
	{
		/// <summary>
		/// The row provider that failed to load, together with the exception it raised.
		/// </summary>
		IFogObservableRowProvider Provider { get; set; }
		Exception LoadingException { get; set; }
	}
}
