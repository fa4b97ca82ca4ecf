/*
 * Rewrites stored references after keys of one origin element change or are deleted. Callers first
 * register old-to-new mappings, or deletions, then call UpdateReferences. That call runs two
 * phases. AnalyzeDependencies groups, per element, the fields whose Origin relationship points at
 * the origin element. UpdateDependencies then opens an update cursor on each of those tables,
 * converts every non-null stored value to T, and replaces it when it matches a registered key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project
{
	public sealed class ForeignReferencesUpdater<T>
	{
		/// <summary>
		/// Maps an old key to its replacement; a null value marks a deleted key.
		/// </summary>
		private readonly Dictionary<T, Object> m_values = new Dictionary<T, object>();

		public ForeignReferencesUpdater(IFogElement element)
		{
			OriginElement = element;
		}

		public IFogElement OriginElement { get; private set; }

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the same old value is registered twice,
		/// whether as new or as deleted. It throws ArgumentNullException for a null key.
		/// </summary>
		public void AddNewValue(T oldValue, Object newValue)
		{
			m_values.Add(oldValue, newValue);
		}

		public void AddDeletedValue(T oldValue)
		{
			m_values.Add(oldValue, null);
		}

		public void UpdateReferences()
		{
			// With nothing registered, no tables are touched.
			if (m_values.Count == 0)
				return;

			var elementsToUpdate = new Dictionary<IFogElement, List<IFogField>>();

			AnalyzeDependencies(elementsToUpdate);
			UpdateDependencies(elementsToUpdate);
		}

		private void UpdateDependencies(Dictionary<IFogElement, List<IFogField>> elementsToUpdate)
		{
			foreach (KeyValuePair<IFogElement, List<IFogField>> kvp in elementsToUpdate)
			{
				IFogElement element = kvp.Key;

				// Example: two dependent fields A and B with OID field OBJECTID give the column
				// list "OBJECTID,A,B" and the filter "(A IS NOT NULL) OR (B IS NOT NULL)", so only
				// rows holding at least one reference are read. A null OID name starts the builder
				// empty, and the list becomes "A,B".
				var columnNames = new StringBuilder(element.Fields.OIDFieldName);
				var where = new StringBuilder();

				foreach (IFogField field in kvp.Value)
				{
					if (columnNames.Length > 0)
						columnNames.Append(",");
					columnNames.Append(field.ESRIName);

					if (where.Length > 0)
						where.Append(" OR ");

					where.AppendFormat("({0} IS NOT NULL)", field.ESRIName);
				}

				IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(columnNames.ToString(), where.ToString());
				var updateCursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter);

				try
				{
					Type tvalue = typeof(T);

					foreach (IRow row in updateCursor.Rows)
					{
						bool rowUpdated = false;

						foreach (IFogField field in kvp.Value)
						{
							object nvalue = GdbUtils.GetRowValue(row, field.ESRIIndex);

							if (nvalue != null)
							{
								try
								{
									// Stored values are converted to T before the lookup. Values
									// that cannot be converted throw InvalidCastException,
									// FormatException or OverflowException, are caught and
									// skipped, and the field is left unchanged.
									var k = (T) Convert.ChangeType(nvalue, tvalue);

									object newValue;

									if (m_values.TryGetValue(k, out newValue))
									{
										GdbUtils.SetRowValue(row, field.ESRIIndex, newValue);
										rowUpdated = true;
									}
								}
								catch (InvalidCastException) {}
								catch (FormatException) {}
								catch (OverflowException) {}
							}
						}

						// The row is written back only if at least one field changed. For a
						// deleted key, null is written into the field.
						if (rowUpdated)
							updateCursor.UpdateCurrent();
					}
				}
				finally
				{
					if (updateCursor != null)
						((IDisposable)updateCursor).Dispose();
				}

				CommonUtils.ReleaseComObject(queryFilter);
			}
		}

		/// <summary>
		/// Collects, per destination element, the destination fields of every relationship whose
		/// origin is OriginElement. OriginElement itself is skipped by name. The origin match
		/// compares element references, so it relies on the structure returning the same element
		/// instance.
		/// </summary>
		private void AnalyzeDependencies(Dictionary<IFogElement, List<IFogField>> elementsToUpdate)
		{
			foreach (IFogElement otherElement in OriginElement.Structure.Elements)
			{
				if (otherElement.FOGName == OriginElement.FOGName)
					continue;

				foreach (IFogField field in otherElement.Fields)
				{
					IFogRelationship origin = field.Origin;

					if (origin == null || origin.OriginElement != OriginElement)
						continue;

					IFogField destinationField = origin.DestinationField;

					if (destinationField == null)
						continue;

					List<IFogField> fieldsList;

					if (!elementsToUpdate.TryGetValue(origin.DestinationElement, out fieldsList))
						elementsToUpdate[origin.DestinationElement] = fieldsList = new List<IFogField>();

					fieldsList.Add(destinationField);
				}
			}
		}
	}
}
