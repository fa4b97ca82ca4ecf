/*
 * Starts batch operations that end when the returned IDisposable is disposed; the second variant
 * also holds back events.
 */
using System;

namespace FOG.Interfaces {
	public interface IBatchEditable {
		IDisposable StartBatchOperation();

		IDisposable StartNoEventsBatchOperation();
	}
}
