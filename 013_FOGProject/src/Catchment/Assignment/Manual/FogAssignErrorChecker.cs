/*
 * Collects manual-assignment errors for one target feature class into a per-feature repository.
 * Check resets the repository, then runs the subclass's DoCheck. DoCheck typically calls the
 * Collect helpers to gather distinct ids. It then calls
 * CheckForAllCustomErrorsAndListProcessedItems, which queries the target features and passes each
 * one to the CustomCheckForErrors hook. FoundErrors is null until the first non-empty Check, so
 * the helpers that write errors only work while DoCheck is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
	public abstract class FogAssignErrorChecker
	{
		protected abstract void DoCheck(IEnumerable<IFogRunoffSourceAssignment> assignments);

		public IFogManualAssignmentClass AssignTarget { get; set; }

		protected IFogElement TargetElement { get { return AssignTarget.Element; } }

		public IFogField IdField { get; set; }

		protected ErrorsRepository FoundErrors { get; private set; }

		public IEnumerable<IAreaAssignmentError> Check(IEnumerable<IFogRunoffSourceAssignment> assignments)
		{
			// On null or empty input this returns early without resetting FoundErrors, so errors
			// from the previous run stay in the repository.
			if (assignments == null || !assignments.Any())
			{
				return new List<IAreaAssignmentError>();
			}

			FoundErrors = new ErrorsRepository();

			DoCheck(assignments);

			return FoundErrors.ToList();
		}

		/// <summary>
		/// Groups errors in lists keyed by FeatureId, which must not be null because the dictionary
		/// rejects null keys.
		/// </summary>
		protected class ErrorsRepository
		{
			public void Add(IAreaAssignmentError error)
			{
				CheckAndCreateEntryIfNeed(m_errorsByAreaId, error.FeatureId).Add(error);
			}

			public void AddRange(IEnumerable<IAreaAssignmentError> errors)
			{
				// The whole batch is filed under the first error's FeatureId, so a batch with
				// mixed ids ends up in a single list.
				var error = errors.FirstOrDefault();
				if (error == null)
				{
					return;
				}

				CheckAndCreateEntryIfNeed(m_errorsByAreaId, error.FeatureId).AddRange(errors);
			}

			private static TValue CheckAndCreateEntryIfNeed<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
				where TValue: new()
			{
				TValue value;
				if (!dictionary.TryGetValue(key, out value))
				{
					// The chained assignment stores the new value and also returns it to the
					// caller.
					dictionary[key] = value = new TValue();
				}

				return value;
			}

			public IList<IAreaAssignmentError> ToList()
			{
				// Flattens the per-feature lists in dictionary order and drops any null lists or
				// null entries.
				return m_errorsByAreaId.Values
				                       .Where(errorList => errorList != null)
				                       .SelectMany(errorList => errorList.Cast<IAreaAssignmentError>(), (errorList, error) => new { errorList, error })
				                       .Where(a => a.error != null)
				                       .Select(a => a.error)
				                       .ToList();
			}

			readonly Dictionary<string, List<IAreaAssignmentError>> m_errorsByAreaId = new Dictionary<string, List<IAreaAssignmentError>>();
		}

		/// <summary>
		/// Searches the target feature class for the given ids and runs CustomCheckForErrors on
		/// each feature found. The returned set holds only the ids that matched a feature, so
		/// requested ids with no feature are absent from it. An empty id list returns an empty set
		/// without querying.
		/// </summary>
		protected HashSet<string> CheckForAllCustomErrorsAndListProcessedItems(IEnumerable<string> targetIds, IEnumerable<IFogRunoffSourceAssignment> assignments)
		{
			var processedTargetIds = new HashSet<string>();
			if (!targetIds.Any())
			{
				return processedTargetIds;
			}

			string idFilter = FogQueryConstructor.IdFieldInList(IdField.ESRIName, targetIds);
			var filter = FOG.Common.GdbUtils.CreateQueryFilter(String.Empty, idFilter);
			using (var searchCursor = FOGCursor.MakeSearchCursor(TargetElement.ESRIFeatureClass, filter, true))
			{
				foreach (ESRI.ArcGIS.Geodatabase.IFeature feature in searchCursor.Features)
				{
					var id = TargetElement.GetRowValue<string>(feature, IdField.InternalName);
					processedTargetIds.Add(id);

					var errorList = CustomCheckForErrors(feature, assignments);
					if (errorList != null && errorList.Count > 0)
					{
						FoundErrors.AddRange(errorList);
					}
				}
			}

			// The filter is released only after the cursor's using block has disposed the cursor.
			CommonUtils.ReleaseComObject(filter);

			return processedTargetIds;
		}

		protected IEnumerable<string> CollectAssignTargetIdsInvolvedIntoConnections(IEnumerable<IFogRunoffSourceAssignment> assignments)
		{
			// The target class picks its own assignments and extracts the ids, and Distinct
			// removes repeats.
			return AssignTarget.ChooseAssociatedAssignments(assignments).Select(assignment => AssignTarget.GetIdFrom(assignment)).Distinct();
		}

		protected IEnumerable<string> CollectRunoffSourceIdsInvolvedIntoConnections(IEnumerable<IFogRunoffSourceAssignment> assignments)
		{
			// Null or empty source ids are skipped and duplicates are removed.
			return assignments.Cast<IFogRunoffSourceAssignment>().Where((IFogRunoffSourceAssignment row) => { return !String.IsNullOrEmpty(row.SourceId); }).Select((IFogRunoffSourceAssignment row) => { return row.SourceId; }).Distinct();
		}

		protected IEnumerable<string> CollectConnectionPointIdsInvolvedIntoConnections(IFogRunoffSourceAssignmentCollection assignments)
		{
			return assignments.Cast<IFogRunoffSourceAssignment>().Where((IFogRunoffSourceAssignment row) => { return !String.IsNullOrEmpty(row.InletId); }).Select((IFogRunoffSourceAssignment row) => { return row.InletId; }).Distinct();
		}

		/// <summary>
		/// The default returns null, which the caller treats the same as no errors.
		/// </summary>
		protected virtual IList<IAreaAssignmentError> CustomCheckForErrors(ESRI.ArcGIS.Geodatabase.IFeature feature, IEnumerable<IFogRunoffSourceAssignment> assignments)
		{
			return null;
		}
	}

}
