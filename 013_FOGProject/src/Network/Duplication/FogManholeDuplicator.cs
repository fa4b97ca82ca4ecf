using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Duplication
{
	/// <summary>
	/// Class which copies manholes and their copying/links. Works only for 3 or more (since 2 manholes represent the pipe and there is no other path to copy).
	/// </summary>
	public class FogManholeDuplicator : FogAbstractNetworkDuplicator
	{ 
		/// <summary>
		/// The original ManholeID is inserted into this pattern. The naming strategy then makes the
		/// result unique.
		/// </summary>
		private const string MANHOLE_NAME_FORMAT = "Dup_{0}";
		
		/// <summary>
		/// Class represents correspondence between original and duplicated manhole (with new ID and new manhole coordinates)
		/// </summary>
		private class DuplicatedManhole
		{
			/// <summary>
			/// Gets or sets the original manhole point.
			/// </summary>
			public IPoint OriginalPoint { get; set; }

			/// <summary>
			/// Gets or sets the copied manhole point which was shifted to new position.
			/// </summary>
			public IPoint DuplicatedPoint { get; set; }

			/// <summary>
			/// Gets or sets the original ID for the manhole and it's copy.
			/// </summary>
			public string OriginalId { get; set; }

			/// <summary>
			/// Gets or sets the new ID for the manhole and it's duplicate.
			/// </summary>
			public string DuplicatedId { get; set; }
		}

		/// <summary>
		/// Class holds all the new manholes for single-shot links-to-these manholes replacement (all changed in a single operation)
		/// </summary>
		private class DuplicatedManholeSet
		{
			private readonly Dictionary<string, DuplicatedManhole> m_manholesByOriginalId = new Dictionary<string, DuplicatedManhole>();

			/// <summary>
			/// Adds <paramref name="manhole"/> to the set
			/// </summary>
			/// <param name="manhole">Manhole with a new ID and an information of its original ID.</param>
			public void Add(DuplicatedManhole manhole)
			{
				// Dictionary.Add throws on a duplicate original ID, so a path that passes through
				// the same manhole twice aborts the whole edit.
				m_manholesByOriginalId.Add(manhole.OriginalId, manhole);
			}

			/// <summary>
			/// Gets duplicated manhole object for the original manhole ID or null if there were no manhole with such ID duplicated.
			/// </summary>
			/// <param name="originalId">Original ID of manhole which should be queried from set.</param>
			public DuplicatedManhole this[string originalId]
			{
				get
				{
					DuplicatedManhole manhole;
					// A missing ID returns null, which tells the caller to leave that pipe end
					// unchanged.
					m_manholesByOriginalId.TryGetValue(originalId, out manhole);

					return manhole;
				}
			}
		}

		/// <summary>
		/// Duplicates (copies and moves copy) all manholes which are attached to the path selection (all but start and end).
		/// </summary>
		/// <param name="pathSelection">Represents situation where user selected several interconnected pipes and at least
		/// three manholes.</param>
		public void DuplicateManholes(IFogNetworkPath pathSelection)
		{
			if (pathSelection == null)
				throw new ArgumentNullException("pathSelection");

			// Will throw invalid operation if validation failed
			Validate(pathSelection);

			FogWorkspaceEditingOperation fwe = null;

			// Inserting manholes and relinking pipes run as one edit operation. Any exception
			// aborts both and is rethrown, so no half-linked network is left behind.
			try
			{
				fwe = FogWorkspaceEditingOperation.Create(Structure["Manhole"].Workspace);
				fwe.StartEditing();

				// Copy manholes and create mapping from OLD ManholeID to DuplicatedManhole object
				DuplicatedManholeSet duplicatedManholesById = DuplicateManholeFeatures(pathSelection);

				// Update pipes from/to IDs to fit new manholes
				UpdatePipeLinksToDuplicatedManholes(pathSelection, duplicatedManholesById);

				// This closes the operation as a single undoable step named by the
				// DUPLICATE_MANHOLES resource.
				fwe.StopEditing(Resources.DUPLICATE_MANHOLES);
			}
			catch (Exception)
			{
				if (fwe != null)
					fwe.AbortEditing();
				
				throw;
			}
		}

		private DuplicatedManholeSet DuplicateManholeFeatures(IFogNetworkPath pathSelection)
		{
			DuplicatedManholeSet duplicatedManholesById = new DuplicatedManholeSet();

			IFogElement manholesLayerSet = Structure["Manhole"];

			IFogNamingStrategy namingStrategy = Structure.NamingPolitics.CreateSingleItemNamingStrategy(manholesLayerSet);

			// Geometric processor is a single instance
			ConsequentManholePositionTransformatorByBisector transformator = new ConsequentManholePositionTransformatorByBisector();
			
			// Initialization comes before the loop because it sets the shared shift distance. The
			// loop below then supplies indices 1, 2, … in the order MakeTransformedCopy requires.
			transformator.InitializeTransformation(pathSelection);

			// Perform real duplication of the manholes
			using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(manholesLayerSet.ESRIFeatureClass, true))
			{
				// All but Start and End - they have no meaning
				for (int nManholeIndex = 1; nManholeIndex < pathSelection.Manholes.Count - 1; nManholeIndex++ )
				{
					IFogRow manholeRow = ((IFogRowProvider)pathSelection.Manholes[nManholeIndex]).Row;
					IFeatureBuffer featureBuffer = manholesLayerSet.ESRIFeatureClass.CreateFeatureBuffer();

					// All attributes are copied from the original; only the ID and the shape are
					// overwritten afterwards. For example, ID "M12" becomes "Dup_M12", or a unique
					// variant of it.
					manholeRow.ToRowBuffer((IRowBuffer)featureBuffer);

					string oldManholeId = manholeRow.GetRowValue<string>("ManholeID");

					// Get unique ID for the next manhole
					string intermediateManholeName = string.Format(MANHOLE_NAME_FORMAT, oldManholeId);
					string newManholeId = namingStrategy.GetNextUniqueId(intermediateManholeName);
					
					// Prepare new mapping for the manhole
					DuplicatedManhole duplicatedManhole = new DuplicatedManhole();
					duplicatedManhole.OriginalId = oldManholeId;
					duplicatedManhole.DuplicatedId = newManholeId;

					// Store the duplicated ID
					manholesLayerSet.SetRowValue((IRowBuffer)featureBuffer, "ManholeID", newManholeId);
					IPoint oldGeometry = manholeRow.Shape as IPoint;

					// Shift the location
					IPoint transformedPoint = transformator.MakeTransformedCopy(oldGeometry, nManholeIndex);
					featureBuffer.Shape = (IGeometry)transformedPoint;

					// Save mapping
					duplicatedManhole.DuplicatedPoint = GeometryUtils.CreateCopy<IPoint>(transformedPoint);
					duplicatedManhole.OriginalPoint = GeometryUtils.CreateCopy<IPoint>(oldGeometry);
					duplicatedManholesById.Add(duplicatedManhole);

					insertCursor.InsertFeature(featureBuffer);
				}
			}

			return duplicatedManholesById;
		}

		private void UpdatePipeLinksToDuplicatedManholes(IFogNetworkPath pathSelection, DuplicatedManholeSet duplicatedManholes)
		{
			IFogElement pipeLayerSet = Structure["Pipe"];
			
			// Only pipes in the selected path are updated, and they are fetched by PipeID.
			IEnumerable<string> pipeIds = pathSelection.Pipes.Where(p => p is IFogRowProvider).Select(p => (string)((IFogRowProvider)p).Row["PipeID"]).ToList();

			IQueryFilter pipesQf = GdbUtils.CreateQueryFilter(
				FogQueryConstructor.MakeFieldsList(pipeLayerSet, true, true, "PipeID", "FromManholeID", "ToManholeID"),
				FogQueryConstructor.IdFieldInList(pipeLayerSet, "PipeID", pipeIds));

			using (FOGCursor pipeUpdateCursor = FOGCursor.MakeUpdateCursor(pipeLayerSet.ESRIFeatureClass, pipesQf))
			{
				foreach (IFeature pipeRow in pipeUpdateCursor.Features)
				{
					string fromManholeId = pipeLayerSet.GetRowValue<string>((IRowBuffer)pipeRow, "FromManholeID");
					string toManholeId = pipeLayerSet.GetRowValue<string>((IRowBuffer)pipeRow, "ToManholeID");
					
					// ShapeCopy is edited and then written back, so the original shape is replaced
					// only by UpdateCurrent.
					IPolyline geometry = (IPolyline)pipeRow.ShapeCopy;
					IPointCollection pointCollection = (IPointCollection)geometry;
					
					if (string.IsNullOrEmpty(fromManholeId) || string.IsNullOrEmpty(toManholeId))
					{
						throw new Exception("Pipe data must have from and to manholes information for this functionality");
					}

					// Required to distinguish circlewise link (situation when the link is END-START)
					bool? originalShapeIsSTART = null;

					DuplicatedManhole duplicattedManhole = duplicatedManholes[fromManholeId];

					if (duplicattedManhole != null)
					{
						pipeLayerSet.SetRowValue((IRowBuffer)pipeRow, "FromManholeID", duplicattedManhole.DuplicatedId);

						// The vertex nearest the original manhole position is replaced, since a
						// pipe's digitized direction may not match its From/To fields.
						originalShapeIsSTART = GeometryUtils.GetDistanceBetweenTwoPoints(duplicattedManhole.OriginalPoint, geometry.FromPoint) < GeometryUtils.GetDistanceBetweenTwoPoints(duplicattedManhole.OriginalPoint, geometry.ToPoint);

						if (originalShapeIsSTART.Value)
						{
							pointCollection.UpdatePoint(0, duplicattedManhole.DuplicatedPoint);
						}
						else
						{
							pointCollection.UpdatePoint(pointCollection.PointCount - 1, duplicattedManhole.DuplicatedPoint);
						}
					}

					duplicattedManhole = duplicatedManholes[toManholeId];
					if (duplicattedManhole != null)
					{
						pipeLayerSet.SetRowValue((IRowBuffer)pipeRow, "ToManholeID", duplicattedManhole.DuplicatedId);

						// We don't need to calculate orientation, since we have geometric property of line:
						//		only one shall prove true
						if (!originalShapeIsSTART.HasValue)
						{
							originalShapeIsSTART = GeometryUtils.GetDistanceBetweenTwoPoints(duplicattedManhole.OriginalPoint, geometry.FromPoint) >
							                       GeometryUtils.GetDistanceBetweenTwoPoints(duplicattedManhole.OriginalPoint, geometry.ToPoint);
						}

						if (originalShapeIsSTART.Value)
						{
							pointCollection.UpdatePoint(pointCollection.PointCount - 1, duplicattedManhole.DuplicatedPoint);
						}
						else
						{
							pointCollection.UpdatePoint(0, duplicattedManhole.DuplicatedPoint);
						}
					}

					pipeRow.Shape = (IGeometry)geometry;
					
					pipeUpdateCursor.UpdateCurrent();
				}
			}
		}
	}
}
