/*
 * Provides the typed base for result managers, which keep a list of result names backed by a
 * dataset that each descendant builds. Import, delete, exclude and current-result updates each run
 * inside a workspace editing operation that is stopped on success and aborted and rethrown on any
 * exception. Import first builds an external name from the file and options, hands it to the
 * descendant's ImportResultFromFile, then adds any newly created name to the list. Changes of the
 * list's current object are forwarded to the manager.
 */
using System;
using System.IO;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Results
{
	/// <summary>
	/// This class serves as a generic base class for result managers
	/// </summary>
	/// <typeparam name="T">specifies the type of result manager objects stored in list</typeparam>
	public abstract class FogResultManager<T> : FogResultManager, IFogResultManager<T> where T : IFogResultName
	{
		/// <summary>
		/// This method is abstract and must be overridden by descendants
		/// It should initialize ResultNamesDataset
		/// </summary>
		protected abstract void InitializeResultNamesDataset();

		public abstract void ShowManagerDialog();

		protected FogResultManager(IFogProject project)
			: base(project)
		{
			// Runs before ResultNames exists so the list gets a ready dataset; as a virtual call
			// from a base constructor, overrides run before the descendant's own constructor body.
			InitializeResultNamesDataset();
			ResultNames = new FogResultNamesList<T>
			              	{
			              		ResultNamesDataset = ResultNamesDataset
			              	};
			ResultNames.CurrentResultManagerObjectChanged += ResultNames_CurrentResultManagerObjectChanged;
		}

		IFogResultNamesList<T> IFogResultManager<T>.ResultNames
		{
			// Casting through object lets this compile against the inherited ResultNames type; it
			// throws at run time if that instance does not implement the typed list.
			get { return (IFogResultNamesList<T>)(object)ResultNames; }
		}

		/// <summary>
		/// Gets result managers dataset reference
		/// </summary>
		public IFogSimpleRowProviderDataset<T> ResultNamesDataset { get; protected set; }

		private void ResultNames_CurrentResultManagerObjectChanged(object sender, EventArgs e)
		{
			OnCurrentObjectChanged();
		}

		public sealed override void Delete(IFogResultName resultName)
		{
			// Sealed and cast to T, so an argument of another result type throws
			// InvalidCastException; descendants customise deletion through DeleteSimulationResult.
			DeleteResultName((T)resultName);
		}
		
		public IResultsImportOperationSummary ImportResult(string resultFileName, IResultImportOptions importOptions)
		{
			// Reset in finally, so the flag clears even when the import throws.
			IsImportInProcess = true;
			try
			{
				IFogExternalResultName externalResultName = CreateImportingResultExternalName(resultFileName, importOptions);

				FogWorkspaceEditingOperation wsOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
				wsOperation.StartEditing();
				try
				{
					IResultsImportOperationSummary result = ImportResultFromFile(externalResultName);
					IFogResultName importedResult = result.ResultName;

					// A successful import must return a name; throwing here lands in the catch
					// below and aborts the edit.
					if (result.IsSuccessful && importedResult == null)
					{
						throw new Exception("No proper result name has been returned by successful import");
					}

					if (result.IsNewItemCreated)
					{
						// A current item goes through AddNewCurrentItem rather than a plain Add.
						if (importedResult.IsCurrent)
						{
							ResultNames.AddNewCurrentItem(importedResult);
						}
						else
						{
							ResultNames.Add(importedResult);
						}
					}
					wsOperation.StopEditing(Resources.IMPORT_RESULTS, result.IsSuccessful);
					return result;
				}
				catch (Exception)
				{
					wsOperation.AbortEditing();
					throw;
				}
			}
			finally 
			{
				IsImportInProcess = false;
			}
		}

		/// <summary>
		/// Creates a new instance of value list row based on ExternalResultName instance
		/// </summary>
		/// <param name="externalResultName"></param>
		/// <returns></returns>
		protected virtual T CreateImportingResultName(IFogExternalResultName externalResultName)
		{
			T newItem = ResultNamesDataset.CreateNewItem();

			// Keeps a supplied GUID so an existing result can be reused; an empty or null one gets
			// a fresh GUID.
			newItem.GUID = string.IsNullOrEmpty(externalResultName.GUID) 
				? CommonUtils.CreateGUID()
				: externalResultName.GUID;

			newItem.IsCurrent = externalResultName.MakeCurrent;
			
			newItem.ResultFile = externalResultName.FilePath;

			var fi = new FileInfo(externalResultName.FilePath);
			// Uses the file's last write time, or the present time when the file does not exist.
			newItem.ImportDate = fi.Exists ? fi.LastWriteTime : DateTime.Now;

			return newItem;
		}
		
		/// <summary>
		/// Composes instance of external result name based on source file and import options
		/// </summary>
		/// <param name="resultFileName"></param>
		/// <param name="importOptions"></param>
		/// <returns></returns>
		protected IFogExternalResultName CreateImportingResultExternalName(string resultFileName, IResultImportOptions importOptions)
		{
			var externalResultName = new FogExternalResultName
			                         	{
			                         		GUID = string.IsNullOrEmpty(importOptions.ExistingResultGuidToUse) 
												? CommonUtils.CreateGUID() 
			                         			: importOptions.ExistingResultGuidToUse,

											MakeCurrent = !IsBatchInProcess && (IsImportedResultCurrentByDefault || importOptions.LoadResultsImmediately),

											FilePath = resultFileName
			                         	};

			var fi = new FileInfo(externalResultName.FilePath);
			externalResultName.ImportDate = fi.Exists ? fi.LastWriteTime : DateTime.Now;
			return externalResultName;
		}

		protected void DeleteResultName(T resultName)
		{
			FogWorkspaceEditingOperation wsOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
			try
			{
				wsOperation.StartEditing();
				// Simulation output is removed before the list row, both inside the same edit, and
				// loaded results are refreshed afterwards.
				DeleteSimulationResult(resultName);
				ResultNames.Delete(resultName);
				UpdateLoadedResults();
				wsOperation.StopEditing(Resources.DELETE_RESULTS);
			}
			catch
			{
				wsOperation.AbortEditing();
				throw;
			}
		}

		/// <summary>
		/// This method gets called to delete the underlying simulation output for the given result name.
		/// </summary>
		protected virtual void DeleteSimulationResult(IFogResultName resultName)
		{
		}

		public override sealed void Exclude(IFogResultName resultName)
		{
			ExcludeResultName((T) resultName);
		}

		protected void ExcludeResultName(T resultName)
		{
			FogWorkspaceEditingOperation wsOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
			try
			{
				wsOperation.StartEditing();
				// Unlike DeleteResultName, this removes only the list row and leaves the
				// simulation output in place.
				ResultNames.Delete(resultName);
				UpdateLoadedResults();
				wsOperation.StopEditing(Resources.DELETE_RESULTS, true);
			}
			catch
			{
				wsOperation.AbortEditing();
				throw;
			}
		}

		protected void UpdateCurrentResult()
		{
			FogWorkspaceEditingOperation wsOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
			try
			{
				wsOperation.StartEditing();
				ResultNames.UpdateCurrentResult();
				wsOperation.StopEditing(Resources.UPDATE_CURRENT_RESULTS, true);
			}
			catch
			{
				wsOperation.AbortEditing();
				throw;
			}
		}
	}

	public abstract class FogResultManagerWithRepository<T> : FogResultManager<T> where T : IFogResultName
	{
		protected FogResultManagerWithRepository(IFogProject project)
			: base(project)
		{
		}
	}
}
