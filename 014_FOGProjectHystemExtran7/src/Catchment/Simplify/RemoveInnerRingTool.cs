using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.Catchment.Simplify
{
	/// <summary>
	/// User interface
	/// </summary>
	public class RemoveInnerRingTool
	{
		#region Variables
		private readonly IFogStructure m_structure;
		private readonly ApplicationContext m_appContext;
		#endregion

		#region Construction
		/// <summary>
		///		Initializes a new instance of the <see cref="RemoveInnerRingTool"/> class.
		/// </summary>
		/// <param name="structure">The first instance of <see cref="IFogStructure"/> for related with this tool</param>
		public RemoveInnerRingTool(IFogStructure structure)
		{
			m_structure = structure;
			m_appContext = new ApplicationContext(structure.Application);
		}
		#endregion

		#region Methods (public)
		/// <summary>
		/// The main handler
		/// </summary>
		public void RemoveInnerRings()
		{
			IFogRunoffSourceAreaType areaType;
			bool split;
			// The dialog is disposed before editing starts, so its results are copied into locals
			// first.
			using (RemoveInnerRingsDialog dialog = new RemoveInnerRingsDialog(m_structure))
			{
				dialog.ShowDialog();
				if (dialog.DialogResult != DialogResult.OK)
					return;

				split = dialog.Split;
				areaType = dialog.SelectedAreaType;
			}

			IFogElement element = areaType.Element;
			// Both modes run inside one edit operation, so the whole change is undone as a single
			// step.
			FogWorkspaceEditingOperation op = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
			try
			{
				op.StartEditing();
				if (split)
					SplitElementAtInnerRingsUnsafe(element);
				else
					RemoveInnerRingsUnsafe(element);
				// The view is refreshed before the operation is committed; any exception aborts
				// the entire edit and is then rethrown.
				m_appContext.ActiveView.Refresh();
				op.StopEditing(Resources.REMOVE_INNER_RINGS_COMMAND);
			}
			catch (Exception)
			{
				op.AbortEditing();
				throw;
			}
		}
		#endregion

		#region Methods (private)
		private void RemoveInnerRingsUnsafe(IFogElement element)
		{
			using (IFogProgressBar progress = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
			{
				progress.Initialize(Resources.REMOVE_INNER_RINGS_COMMAND, element.FeatureCount);
				// A null filter means every feature of the element is processed, not only selected
				// ones.
				using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, null))
				{
					while (cursor.GetNext())
					{
						// Only polygons with holes are rewritten, which leaves other rows
						// untouched.
						if (GeometryUtils.IsDonut((ESRI.ArcGIS.Geometry.IPolygon4)cursor.CurrentFeature.Shape))
						{
							// The copy is modified and then written back, which avoids changing
							// the shape instance the cursor holds.
							ESRI.ArcGIS.Geometry.IPolygon polygon = (ESRI.ArcGIS.Geometry.IPolygon4)cursor.CurrentFeature.ShapeCopy;
							GeometryUtils.RemoveInteriorRings(ref polygon);
							cursor.CurrentFeature.Shape = polygon;

							cursor.UpdateCurrent();
						}
						progress.Step();
					}
				}
			}
		}

		private void SplitElementAtInnerRingsUnsafe(IFogElement element)
		{
			// Get naming strategy
			HashSet<string> existingNames = element.Structure.NamingPolitics.CreateSingleItemNamingStrategy(element).GetExistingIds();

			// Object ids of areas whose geometry could not be split
			HashSet<int> problematicPolygons = new HashSet<int>();

			// Update elements
			using (IFogProgressBar progress = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
			{
				progress.PrepareSimpleTaskSharing(2);

				// Feedback
				progress.Message = "Split inner rings";

				// Process runoff areas
				IFeatureClass esriFeatureClass = element.ESRIFeatureClass;

				// Names of all areas that are replaced by their parts
				FogGroupObjectNamesList replacedAreas = new FogGroupObjectNamesList();

				// FOG IDs of new runoff areas
				List<string> createdRunoffAreaIds = new List<string>();

				// Subprocess all matching runoff areas
				using (IFogProgressBar subProgress = progress.CreateShareCoverer())
				{
					subProgress.Initialize("split at inner rings", esriFeatureClass.FeatureCount(null));

					using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(esriFeatureClass, null, true))
					{
						foreach (IFeature currentFeature in searchCursor.Features)
						{
							// Read all editable fields except the id from the area.
							Dictionary<string, object> oldValues = new Dictionary<string, object>();
							// The id is excluded because every part receives a new id, and
							// non-editable fields such as OID or shape metrics cannot be written.
							foreach (IDbSetField field in
								element.Fields.Where(candidate => candidate.InternalName != element.Fields.IDFieldName &&
																  candidate.ESRIField.Editable))
							{
								oldValues[field.InternalName] = element.GetRowValue(currentFeature, field.InternalName);
							}

							string oldId = element.GetRowValue<string>(currentFeature, element.Fields.IDFieldName);
							IList<IPolygon4> splitGeometries;
							// Split area at inner rings
							try
							{
								splitGeometries =
									GeometryUtils.SplitPolygonAtInnerRings((IPolygon4) currentFeature.Shape);
							}
							catch
							{
								// If something fails here, the input geometry is invalid
								problematicPolygons.Add(currentFeature.OID);
								// A failed split skips the feature without stopping the run; its
								// OID is reported at the end.
								continue;
							}

							// A polygon that yields a single part is left as it is; only
							// multi-part results replace the original.
							if (splitGeometries.Count > 1)
							{
								// Add old area to removal list
								int oldOID = currentFeature.OID;
								replacedAreas.Add(element.FogObjectGroup.CreateObjectName(oldId, oldOID));

								// Insert new areas
								createdRunoffAreaIds.AddRange(InsertPolygons(element, splitGeometries,
																			oldValues, oldId,
																			existingNames));
							}
							subProgress.Step();
						}
					}
				}

				// Remove the original areas and connect the new ones
				m_structure.Catchment.DeleteCatchments(replacedAreas);
				He7ConnectionLineBuilder connectionLineBuilder = new He7ConnectionLineBuilder(m_structure);
				// Connection lines are built for the new areas only, since they were inserted
				// without connections.
				connectionLineBuilder.BuildForSourceObjects(element, createdRunoffAreaIds.ToArray());
			}

			if (problematicPolygons.Count > 0)
			{
				// Write informal error message.
				string ids = FogQueryConstructor.CreateCommaSeparatedList(problematicPolygons);
				string message = $"Splitting polygons at inner rings failed for the rows with following oids: {ids}";
				m_appContext.ShowWarningMessage(message);
			}
		}

		/// <summary>
		/// Inserts new polygons that all share the same attributes as prescribed by the attribute
		/// dictionary (except the id).Returns a list containing the identifiers of the inserted polygons.
		/// </summary>
		/// <param name="element">The target elment in which the polygons are to be inserted.
		/// </param>
		/// <param name="polygons">The polygons to be inserted.
		/// </param>
		/// <param name="oldValues">Further attributes contained within a dictionary mapping internal field
		/// names to their values.</param>
		/// <returns>The new ids for the inserted polygons.</returns>
		private string[] InsertPolygons
			(IFogElement element, IEnumerable<IGeometry> polygons,
			 Dictionary<string, object> oldValues, string oldId, HashSet<string> existingIds)
		{
			List<string> newIds = new List<string>();

			// We will use a buffer here that may be reused many times for faster processing.
			IFeatureClass targetFeatureClass = element.ESRIFeatureClass;
			using (FOGCursor cursor =
				FOGCursor.MakeInsertCursor(targetFeatureClass))
			{
				foreach (IGeometry polygon in polygons)
				{
					// Create buffer
					IFeatureBuffer insertBuffer = GdbUtils.CreateFeatureBuffer(targetFeatureClass);

					// Write geometry to buffer.
					insertBuffer.Shape = polygon;

					// Get next id
					string newId = GetNewId(string.IsNullOrEmpty(oldId) ? element.Prefix : oldId + "_",
											existingIds);

					// Memorize current id
					newIds.Add(newId);

					// Write new id to buffer.
					element.SetRowValue(insertBuffer, element.Fields.IDFieldName, newId);

					// Write other attribute values in the output row that we have read before
					// in the row that lies before the split operation.
					foreach (KeyValuePair<string, object> attributeCandidate in oldValues)
						element.SetRowValue(insertBuffer, attributeCandidate.Key, attributeCandidate.Value);

					// Create a new row in the target feature class which results from a 
					// new polygon in the splitted area.
					cursor.InsertFeature(insertBuffer);
				}
			}
			return newIds.ToArray();
		}

		/// <summary>
		/// Retrieves a new id for the specified element.
		/// </summary>
		/// <param name="prefix">The prefix control whether a new id shall be taken for 
		/// an drainage network element or an object of a split catchment.
		/// </param>
		/// <param name="existingIds">The strategy obtained by the element in whose
		/// values are contained within the free values.
		/// </param>
		/// <returns>The new id</returns>
		private string GetNewId(string prefix, HashSet<string> existingIds)
		{
			// Choose the next numeric value not contained within the ids not yet taken
			for (int valueToTest = 0; true; ++valueToTest)
			{
				// Append value after the value defined by the prefix.
				string candidate = $"{prefix}{valueToTest}";
				// Counts up from 0 until a free candidate is found, so if "A_0" is taken the next
				// part gets "A_1".
				if (!existingIds.Contains(candidate))
				{
					// Found id. Update list of seen ids and return the result.
					existingIds.Add(candidate);
					return candidate;
				}
			}
		}
		#endregion
	}
}
