/*
 * Drags Manhole and Pipe features across the map together with the features geometrically linked
 * to them, then writes the new geometries back. Initialize resolves each object group of Structure
 * to its feature class, layer and symbol. StartMoving copies the geometries of the selected or
 * name-matched features and their linked objects. Each UpdateMovingNetworkAtPoint shifts the
 * copies by the pointer's step and lets the linked objects follow. CompleteMoving stores the
 * copies, optionally inside one workspace edit operation, and notifies the network. The calls
 * share the position fields and the moving-group map, which is null outside a move, and
 * DrawNetwork repaints the copies after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

namespace FOG.Project.Network
{
	/// <summary>
	/// Strategy.Стратегия для перемещения объекта фичей управляемого должным образом.
	/// Указан Старт геометрии перемещения объекта.
	/// Указан Конечная геометрия перемещения объекта.
	/// </summary>
	public class FogMoveFeatureStrategy : IDisposable
	{
		#region Types
		/// <summary>
		/// Группа участников.
		/// </summary>
		private sealed class ParticipatingGroup
		{
			public ParticipatingGroup(IFogObjectGroup group)
			{
				Group = group;
			}

			public IFogObjectGroup Group { get; private set; }
			public IFeatureClass FeatureClass { get; set; }
			public IFeatureLayer FeatureLayer { get; set; }
			public ISymbol Symbol { get; set; }
			public string Name
			{
				get
				{
					if (Group == null)
					{
						return string.Empty;
					}
					return Group.GroupName;
				}
			}

			/// <summary>
			/// Задает значение, указывающее на то, можно ли отображать объект.
			/// </summary>
			public bool IsVisualizable
			{
				get 
				{
					return FeatureLayer != null;
				}
			}

			/// <summary>
			/// Looks up the structure element by the group's name. FeatureLayer and Symbol are set
			/// only when the element also has a feature class, so IsVisualizable implies
			/// FeatureClass is not null. A group without an element still gets an entry with both
			/// left null.
			/// </summary>
			public static ParticipatingGroup CreateNewParticipatingGroup(IFogObjectGroup group,
				IFogStructure projectStructure)
			{
				ParticipatingGroup participatingGroup = new ParticipatingGroup(group);

				string groupName = group.GroupName;
				IFogElement element = projectStructure[groupName];

				if (element != null)
				{
					IFeatureClass featureClass = element.ESRIFeatureClass;
					if (featureClass != null)
					{
						participatingGroup.FeatureClass = featureClass;

						IFeatureLayer featureLayer = element.ESRIFeatureLayer;
						if (featureLayer != null)
						{
							participatingGroup.FeatureLayer = featureLayer;
							participatingGroup.Symbol = featureLayer.GetDefaultSymbol();
						}
					}
				}

				return participatingGroup;
			}
		}

		/// <summary>
		/// Wraps a feature with its working geometry copy. Equals and GetHashCode are not
		/// overridden, so the dictionaries and sets keyed by it compare by reference. CompareTo
		/// returns 0 only for the same group name and OID, and the update loops use that to find
		/// every wrapper of one feature. Any other group, or null, gives -1.
		/// </summary>
		private sealed class MovingObject: IComparable, IComparable<MovingObject>
		{
			public MovingObject(IFogObject obj, IGeometry geometry)
			{
				Object = obj;
				Geometry = geometry;
			}

			public IFogObject Object { get; private set; }
			public IGeometry Geometry { get; set; }

			public int CompareTo(object obj)
			{
				return CompareTo(obj as MovingObject);
			}

			public int CompareTo(MovingObject other)
			{
				if (other == null ||
					Object.Group.GroupName != other.Object.Group.GroupName)
				{
					return -1;
				}
				return Object.OID - other.Object.OID;
			}
		}

		/// <summary>
		/// Maps a link group name to the wrappers of the objects linked to one primary in that
		/// group.
		/// </summary>
		private class MovingGeometricallyDependentObjects: Dictionary<string, HashSet<MovingObject>>
		{}

		/// <summary>
		/// Maps each primary moving object to its linked dependents, grouped by link group name.
		/// </summary>
		private class MovingGroup: Dictionary<MovingObject, MovingGeometricallyDependentObjects>
		{}


		#endregion

		#region Fields
		/// <summary>
		/// Keys are only visible "Manhole" and "Pipe" groups, and an entry can hold no objects. The
		/// map is null before StartMoving and after CompleteMoving or Dispose, and DrawNetwork then
		/// only clears the screen.
		/// </summary>
		private Dictionary<string, MovingGroup> m_movingGroupsByGroupName;
		/// <summary>
		/// Built by Initialize, which must run before StartMoving, and cleared by Dispose.
		/// </summary>
		private Dictionary<string, ParticipatingGroup> m_participatingGroupsByGroupName;

		private IPoint m_startPosition;
		/// <summary>
		/// Holds the last applied pointer position, so each update moves the copies by the step
		/// since the previous call rather than by the offset from the start.
		/// </summary>
		private IPoint m_previousPosition;
		#endregion

		/// <summary>
		/// Only drops the map references. Unlike Dispose, it leaves the structure's objects alone.
		/// </summary>
		~FogMoveFeatureStrategy()
		{
			Dispose(false);
		}

		#region Members
		/// <summary>
		/// Задает значение, указывающее на необходимость отображать линию геометрии, в которую перемещается объект.
		/// </summary>
		public bool DoDrawNetwork { get; set; } = true;

		public IFogStructure Structure { get; set; }

		public ApplicationContext Context { get; set; }

		public string OperationName { get; set; }

		/// <summary>
		/// Инициализация.
		/// </summary>
		public void Initialize()
		{
			// Rebuilt on every call, one entry per group of Structure.ObjectGroupFactory, keyed by
			// group name.
			m_participatingGroupsByGroupName = new Dictionary<string, ParticipatingGroup>();
			foreach (IFogObjectGroup group in Structure.ObjectGroupFactory.Groups)
			{
				m_participatingGroupsByGroupName[group.GroupName] = ParticipatingGroup.CreateNewParticipatingGroup(group, Structure);
			}
		}

		/// <summary>
		/// Задает значение, указывающее на то, что перемещение объекта в данный момент происходит.
		/// </summary>
		public bool IsMovingInProcess
		{
			get
			{
				return m_startPosition != null && m_previousPosition != null;
			}
		}

		/// <summary>
		/// Начать перемещение.
		/// </summary>
		/// <param name="startPosition">Начальная позиция перемещения.</param>
		/// <param name="selectionElement">Элемент списка.</param>
		/// <param name="objectName">Имя объекта.</param>
		/// <param name="nameFieldName">Поле Имя.</param>
		public void StartMoving(IPoint startPosition, IFogElement selectionElement = null, string objectName = null, string nameFieldName = null)
		{
			m_startPosition = startPosition;
			// Name-filter mode needs all three optional arguments. In this mode the features come
			// from a field query instead of the layer selection.
			bool addSelectedByObjectNameFeature = selectionElement != null && objectName != null && nameFieldName != null;

			// This is a copy so that later changes to the caller's point do not shift the step
			// base.
			m_previousPosition = startPosition.CreateCopy();

			//собираем выборку из всех видимых слоев
			Dictionary<string, HashSet<int>> selectedOidsByGroupNames = new Dictionary<string, HashSet<int>>();
			// Selected OIDs of every visible layer are gathered first. Outside name-filter mode, a
			// linked Manhole or Pipe that is already selected is then left out of the dependents,
			// as it moves as a primary instead.
			foreach (ParticipatingGroup participatingGroup in m_participatingGroupsByGroupName.Values)
			{
				if (participatingGroup.IsVisualizable)
				{
					selectedOidsByGroupNames[participatingGroup.Name] = new HashSet<int>(participatingGroup.FeatureLayer.GetSelectedOids());
				}
			}

			//выборка двигающихся объектов, скопированных геометриях перемещения
			m_movingGroupsByGroupName = new Dictionary<string, MovingGroup>();
			foreach (ParticipatingGroup participatingGroup in m_participatingGroupsByGroupName.Values)
			{
				string groupName = participatingGroup.Name;
				// Only visible Manhole and Pipe groups move as primaries, and every other group
				// can only follow as a linked dependent.
				if (!participatingGroup.IsVisualizable ||
					(groupName != "Manhole" &&
					groupName != "Pipe"))
				{
					continue;
				}                
				
				// In name-filter mode only the group of selectionElement is searched.
				if (addSelectedByObjectNameFeature && groupName != selectionElement.InternalName)
				{
					continue;
				}

				IFeatureLayer featureLayer = participatingGroup.FeatureLayer;

				MovingGroup movingGroup = new MovingGroup();
				// The group is registered before the empty-selection check, so groups with nothing
				// selected still get an empty entry.
				m_movingGroupsByGroupName.Add(groupName, movingGroup);
				if (!addSelectedByObjectNameFeature && !featureLayer.HasNotEmptySelection())
				{
					continue;
				}

				IQueryFilter queryFilter = null;
				if (addSelectedByObjectNameFeature)
				{
					var query = FogQueryConstructor.FieldEquals(selectionElement, nameFieldName, objectName);
					queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(selectionElement, true, true, nameFieldName),
						query);
				}

				// Outside name-filter mode only selected features are read. In name-filter mode
				// all features matching the field-equals query are read.
				using (FOGCursor selectCursor = !addSelectedByObjectNameFeature
					? FOGCursor.MakeSearchCursor(featureLayer, null, true, CursorOptions.Selected)
					: FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, CursorOptions.All))
				{
					foreach (var feature in selectCursor.Features)
					{
						//выборка объекта и его входимость в пару связанный объект-геометрия проекта
						IFogObject obj = participatingGroup.Group.GetObject(feature);

						//геометрия перемещения
						IGeometry geometry = obj.Geometry.CopyAndProject(Context.FocusMap.SpatialReference);

						//двигающийся объект
						MovingObject movingObject = new MovingObject(obj, geometry);
						// A new wrapper is made per feature, so reference-keyed Add never meets a
						// duplicate key.
						movingGroup.Add(movingObject, new MovingGeometricallyDependentObjects());

						//выборка геометрически зависимых и связанных с объектом, участвующим в перемещении, объектов
						foreach (string linkGroupName in obj.Group.GeometricallyLinkTypes.Keys)
						{
							// Every link type of the group gets a set, even when no linked object
							// is found.
							movingGroup[movingObject].Add(linkGroupName, new HashSet<MovingObject>());
							var associatedObjects = obj.GetGeometricallyLinkedObjects(linkGroupName);

							foreach (IFogObject associatedObject in associatedObjects)
							{
								HashSet<int> selectedOids;
								// In name-filter mode every linked object is kept. Otherwise the
								// object is skipped only when its group is Manhole or Pipe and its
								// OID is in that group's gathered selection.
								if (addSelectedByObjectNameFeature ||
									(linkGroupName != "Manhole" && linkGroupName != "Pipe") ||
									!selectedOidsByGroupNames.TryGetValue(linkGroupName, out selectedOids) ||
									!selectedOids.Contains(associatedObject.OID))
								{
									//Геометрия зависимого регулируется исходя из перемещения основного объекта
									IGeometry associatedGeometry = associatedObject.Geometry.CreateCopy().Project(
										Context.FocusMap);
									// The dependent keeps its own projected copy, which the
									// updates adjust.
									movingGroup[movingObject][linkGroupName].Add(
										new MovingObject(associatedObject, associatedGeometry));
								}
							}
						}
					}
				}
			}
			DrawNetwork();
		}

		/// <summary>
		/// Обновить промежуточное перемещение всей связанной с объектом, совершающим основное перемещение, сети
		/// </summary>
		/// <param name="intermediatePoint">Промежуточная геометрия перемещения основного объекта.</param>
		public void UpdateMovingNetworkAtPoint(IPoint intermediatePoint)
		{
			// Does nothing unless StartMoving has set both positions.
			if (!IsMovingInProcess)
			{
				return;
			}

			foreach (MovingGroup movingGroup in m_movingGroupsByGroupName.Values)
			{
				foreach (MovingObject movingObject in movingGroup.Keys)
				{
					// Shifts each primary copy in place by the pointer step. For example, a
					// previous position of (100,50) and a new point of (103,54) move it by (3,4).
					IGeometry movingGeometry = movingObject.Geometry;
					((ITransform2D) movingGeometry).Move(intermediatePoint.X - m_previousPosition.X,
						intermediatePoint.Y - m_previousPosition.Y);

					// Any other wrapper of the same feature, in any group and either as a primary
					// or a dependent, is pointed at this moved geometry instance. Then every copy
					// of that feature reflects the move.
					foreach (MovingGroup dependentMovingGroups in m_movingGroupsByGroupName.Values)
					{
						foreach (var groupKeyValuePair in dependentMovingGroups)
						{
							MovingObject dependentMovingObject = groupKeyValuePair.Key;
							MovingGeometricallyDependentObjects geometricallyDependentObjects = groupKeyValuePair.Value;

							// This also matches the wrapper itself, which then gets its own
							// geometry reassigned.
							if (movingObject.CompareTo(dependentMovingObject) == 0)
							{
								dependentMovingObject.Geometry = movingGeometry;
							}

							foreach (HashSet<MovingObject> linkMovingObjects in geometricallyDependentObjects.Values)
							{
								foreach (MovingObject linkMovingObject in linkMovingObjects)
								{
									if (movingObject.CompareTo(linkMovingObject) == 0)
									{
										linkMovingObject.Geometry = movingGeometry;
									}
								}
							}
						}
					}
				}
			}
			//обновляем геометрию связанных объектов
			foreach (MovingGroup movingGroup in m_movingGroupsByGroupName.Values)
			{
				// The second pass runs after all primaries have moved. Then each dependent is
				// adjusted against its primary's final position for this step.
				foreach (var movingObjectKeyValuePair in movingGroup)
				{
					MovingObject movingObject = movingObjectKeyValuePair.Key;

					foreach (HashSet<MovingObject> linkMovingObjects in movingObjectKeyValuePair.Value.Values)
					{
						foreach (MovingObject movingAssociatedObject in linkMovingObjects)
						{
							//двигаем линки
							movingAssociatedObject.Object.MoveGeometryByLinkObject(
								movingObject.Object,
								movingObject.Geometry,
								movingAssociatedObject.Geometry);

							// After the dependent is adjusted, every wrapper of the same feature
							// shares its geometry instance. A feature linked to several primaries
							// is then handled on one shared geometry for later links, for drawing
							// and for saving.
							foreach (MovingGroup dependentMovingGroups in m_movingGroupsByGroupName.Values)
							{
								foreach (var groupKeyValuePair in dependentMovingGroups)
								{
									MovingObject dependentMovingObject = groupKeyValuePair.Key;
									MovingGeometricallyDependentObjects geometricallyDependentObjects = groupKeyValuePair.Value;

									if (dependentMovingObject.CompareTo(movingAssociatedObject) == 0)
									{
										dependentMovingObject.Geometry = movingAssociatedObject.Geometry;
									}

									foreach (HashSet<MovingObject> linkMovingObjects2 in geometricallyDependentObjects.Values)
									{
										foreach (MovingObject linkMovingObject2 in linkMovingObjects2)
										{
											if (linkMovingObject2.CompareTo(movingAssociatedObject) == 0)
											{
												linkMovingObject2.Geometry = movingAssociatedObject.Geometry;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// The step base becomes this point, so the next call moves only by the remaining
			// difference.
			m_previousPosition = intermediatePoint.CreateCopy();
			DrawNetwork();
		}

		/// <summary>
		/// Окончательное перемещение совершается в данном методе для перемещающей геометрии и всех геометрически зависимых.
		/// </summary>
		/// <param name="endPoint">Конечная позиция перемещения основного объекта.</param>
		public void CompleteMoving(IPoint endPoint)
		{
			// Applies the final step, which also sets m_previousPosition to the end point. The
			// comparison that follows therefore tests the net displacement of the whole drag.
			UpdateMovingNetworkAtPoint(endPoint);

			//применяем геометрию к объектам, перемещающимся
			if (!GeometryUtils.Equals(m_startPosition, m_previousPosition))
			{
				// The saving is skipped when there is no net displacement, but the state reset at
				// the end still runs.
				int operationStepsNumber;
				using (IFogProgressBar progressBar =
					new ArcMapStatusBarProgressBar(Context.Application.StatusBar))
				{
					FogWorkspaceEditingOperation workspaceEditingOperation = null;

					// An edit operation is created and stopped only when OperationName is set.
					// Otherwise the objects are stored without one.
					if (OperationName != null)
					{
						workspaceEditingOperation =
							FogWorkspaceEditingOperation.Create(Structure.Workspace);
					}

					try
					{
						if (OperationName != null)
						{
							workspaceEditingOperation.StartEditing();
						}

						// One progress step per primary object. Dependents are not counted.
						operationStepsNumber = m_movingGroupsByGroupName.Sum(movingGroup => movingGroup.Value.Count);
						progressBar.Initialize(OperationName, operationStepsNumber);

						Dictionary<string, IEnumerable<string>> groupIdsByGroupName =
							new Dictionary<string, IEnumerable<string>>();

						Dictionary<IFogObjectGroup, HashSet<IFogObject>> storeCallbackableObjectsByGroup =
							new Dictionary<IFogObjectGroup, HashSet<IFogObject>>();

						foreach (var movingGroupKeyValuePair in m_movingGroupsByGroupName) //groups
						{
							string movingGroupName = movingGroupKeyValuePair.Key;

							ParticipatingGroup participatingMovingGroup = m_participatingGroupsByGroupName[movingGroupName];
							foreach (var objectKeyValuePair in movingGroupKeyValuePair.Value)
							{
								progressBar.Step();

								MovingObject movingObject = objectKeyValuePair.Key;
								MovingGeometricallyDependentObjects geometricallyDependentObjects = objectKeyValuePair.Value;

								// The geometry is projected from the map's spatial reference back
								// to the feature class before it is assigned.
								movingObject.Object.Geometry =
									movingObject.Geometry.Project(participatingMovingGroup.FeatureClass);

								if (!storeCallbackableObjectsByGroup.ContainsKey(participatingMovingGroup.Group))
								{
									storeCallbackableObjectsByGroup.Add(
										participatingMovingGroup.Group, new HashSet<IFogObject>());
								}
								storeCallbackableObjectsByGroup[participatingMovingGroup.Group].Add(
									movingObject.Object);

								// The cast holds because every value added to this map is a
								// HashSet<string>.
								if (groupIdsByGroupName.ContainsKey(movingGroupName))
								{
									((HashSet<string>) groupIdsByGroupName[movingGroupName]).Add(movingObject.Object.ID);
								}
								else
								{
									groupIdsByGroupName.Add(
										movingGroupName, new HashSet<string>() {movingObject.Object.ID});
								}

								foreach (var geomGroupKeyValuePair in geometricallyDependentObjects)
								{
									string dependentGroupName = geomGroupKeyValuePair.Key;
									HashSet<MovingObject> dependentMovingObjects = geomGroupKeyValuePair.Value;

									ParticipatingGroup participatingDependentGroup
										= m_participatingGroupsByGroupName[dependentGroupName];

									if (!storeCallbackableObjectsByGroup.ContainsKey(participatingDependentGroup.Group))
									{
										storeCallbackableObjectsByGroup.Add(
											participatingDependentGroup.Group, new HashSet<IFogObject>());
									}

									HashSet<string> dependentGroupIds = new HashSet<string>();

									foreach (MovingObject dependentObject in dependentMovingObjects)
									{
										// ConnectionPoint dependents are moved on screen but are
										// not assigned, stored or reported. Their group still gets
										// an entry here, possibly an empty one.
										if (dependentGroupName != "ConnectionPoint")
										{
											dependentObject.Object.Geometry = dependentObject.Geometry.Project(
												participatingDependentGroup.FeatureClass
											);

											storeCallbackableObjectsByGroup[
												participatingDependentGroup.Group].Add(dependentObject.Object);
											dependentGroupIds.Add(dependentObject.Object.ID);
										}
									}

									// IDs from several primaries linked to the same group are
									// merged into one set.
									if (groupIdsByGroupName.ContainsKey(dependentGroupName))
									{
										((HashSet<string>) groupIdsByGroupName[dependentGroupName])
											.UnionWith(dependentGroupIds);
									}
									else
									{
										groupIdsByGroupName.Add(dependentGroupName, dependentGroupIds);
									}
								}
							}
						}

						// All collected objects are stored between the Started and Finished
						// notifications of the rows updater, and only after all geometries have
						// been assigned.
						Structure.ObjectGroupFactory.DatasetRowsUpdater.MovingNetworkElementsStarted();
						foreach (var keyValuePair in storeCallbackableObjectsByGroup)
						{
							foreach (var registerCallbackableObject in keyValuePair.Value)
							{
								keyValuePair.Key.StoreObject(registerCallbackableObject);
							}
						}
						Structure.ObjectGroupFactory.DatasetRowsUpdater.MovingNetworkElementsFinished();

						// The network receives the IDs of the moved primaries and the stored
						// dependents, keyed by group name.
						Structure.Network.OnNetworkObjectsMoved(groupIdsByGroupName);

						if (workspaceEditingOperation != null)
						{
							workspaceEditingOperation.StopEditing(OperationName);
						}
					}
					catch (Exception)
					{
						// On any failure the edit is aborted, the move state is reset, and the
						// screen is cleared before the exception is rethrown.
						if (workspaceEditingOperation != null)
						{
							workspaceEditingOperation.AbortEditing();
						}

						m_startPosition = null;
						m_previousPosition = null;
						m_movingGroupsByGroupName = null;

						DrawNetwork();

						throw;
					}

					// Runs only after a successful save, before the map refresh.
					Structure.ObjectGroupFactory.DisposeAllFogObjects();
				}

				Context.DefaultMapContext.Refresh();
			}

			// Ends the move in every non-throwing path, so IsMovingInProcess becomes false and the
			// final DrawNetwork only clears the screen.
			m_startPosition = null;
			m_previousPosition = null;
			m_movingGroupsByGroupName = null;

			DrawNetwork();
		}

		/// <summary>
		/// Перерисовать сеть.
		/// </summary>
		private void DrawNetwork()
		{
			// With drawing turned off, no redraw happens at all, including the clearing.
			if (!DoDrawNetwork)
			{
				return;
			}

			//очищаем отображение
			Context.DefaultMapContext.UpdateScreen();

			// When no move is in progress, the method only refreshes the screen, which removes the
			// previous drag drawing.
			if (m_movingGroupsByGroupName != null)
			{
				Dictionary<string, HashSet<IGeometry>> geometriesByGroupName = 
					new Dictionary<string, HashSet<IGeometry>>();
				// Only groups with a layer get a set. The primary groups always have one, because
				// only visible groups are moved.
				foreach (ParticipatingGroup participatingGroup in m_participatingGroupsByGroupName.Values)
				{
					if (participatingGroup.FeatureLayer != null)
					{
						geometriesByGroupName.Add(participatingGroup.Name, new HashSet<IGeometry>());
					}
				}

				foreach (var movingGroupKeyValuePair in m_movingGroupsByGroupName)
				{
					string movingGroupName = movingGroupKeyValuePair.Key;

					foreach (var objectKeyValuePair in movingGroupKeyValuePair.Value)
					{
						MovingObject movingObject = objectKeyValuePair.Key;
						MovingGeometricallyDependentObjects geometricallyDependentObjects = objectKeyValuePair.Value;

						// Wrappers that share one geometry instance add it only once.
						geometriesByGroupName[movingGroupName].Add(movingObject.Geometry);

						foreach (var dependentMovingGroupKeyValue in geometricallyDependentObjects)
						{
							string dependentGroupName = dependentMovingGroupKeyValue.Key;
							HashSet<IGeometry> dependentGeometries;
							// Dependents from groups without a layer have no symbol and are not
							// drawn.
							if (!geometriesByGroupName.TryGetValue(dependentGroupName, out dependentGeometries))
							{
								continue;
							}

							foreach (MovingObject dependentMovingObject in dependentMovingGroupKeyValue.Value)
							{
								dependentGeometries.Add(dependentMovingObject.Geometry);
							}
						}
					}
				}

				foreach (var geometryKeyValue in geometriesByGroupName)
				{
					string groupName = geometryKeyValue.Key;
					HashSet<IGeometry> geometries = geometryKeyValue.Value;
					// Each group is drawn in one call with its layer's default symbol, and empty
					// groups are skipped.
					if (geometries.Count > 0)
					{
						Context.DefaultMapContext.DrawGeometries(geometries, m_participatingGroupsByGroupName[groupName].Symbol);
					}
				}
			}
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Both maps are dropped, so Initialize must run again before a new move.
		/// </summary>
		private void Dispose(bool disposing)
		{
			m_movingGroupsByGroupName = null;
			m_participatingGroupsByGroupName = null;
			if (disposing)
			{
				// Only an explicit Dispose suppresses the finalizer and disposes the structure's
				// objects. This is skipped when Structure is null.
				GC.SuppressFinalize(this);
				Structure?.ObjectGroupFactory.DisposeAllFogObjects();
			}
		}
		#endregion
	}
}
