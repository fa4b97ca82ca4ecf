/*
 * Builds manhole features in the project's "Manhole" feature class, one at a time from an
 * INewManholeSource or in bulk for a network path. Each route creates a feature buffer and may
 * seed it from a prototype row copied from an existing manhole. It then hands the buffer to
 * ManholeBufferInitializer to set shape, id and attributes, notifies the structure's
 * DatasetRowsUpdater and inserts it through an insert cursor. ManholeBufferInitializer is shared
 * state that a subclass has to assign before any creation method runs, and its Structure is reset
 * to the current structure on each use.
 */
namespace FOG.Project.Network.Construction {
	using System;
	using System.Collections.Generic;

	using ESRI.ArcGIS.Geodatabase;

	using FOG.Common;
	using FOG.Common.Properties;
	using FOG.Interfaces;
	using FOG.Extension.Network;
	using FOG.Project.Structure;

	public abstract class FogManholeConstructor {
		protected FogManholeConstructor(IBelnoTra extension) {
			Extension = extension;
		}

		protected IBelnoTra Extension { get; }

		/// <summary>
		/// Resolved on every access, so Structure and Network follow whichever project the
		/// repository currently holds, and both become null when there is no current project.
		/// </summary>
		protected IFogProject CurrentProject => Extension.ProjectRepository.CurrentProject;

		protected IFogStructure Structure => CurrentProject?.Structure;

		protected IFogNetwork Network => Structure?.Network;

		protected FogNewManholeBufferInitializer ManholeBufferInitializer { get; set; }

		/// <summary>
		/// Wraps CreateManholeUnsafe in one workspace edit operation labelled for undo/redo and
		/// returns the inserted object id. On any exception the operation is aborted if it had been
		/// created, and the exception is rethrown unchanged.
		/// </summary>
		public int CreateSeparateManhole(INewManholeSource manholeSource) {
			FogWorkspaceEditingOperation operation = null;
			try {
				operation = FogWorkspaceEditingOperation.Create(Structure["Manhole"].Workspace);
				operation.StartEditing();
				int objectId = CreateManholeUnsafe(manholeSource);
				operation.StopEditing(Resources.UNDO_REDO_CREATE_MANHOLE);
				return objectId;
			} catch(Exception) {
				if(operation != null) {
					operation.AbortEditing();
				}
				throw;
			}
		}

		/// <summary>
		/// Opens no edit operation of its own and leaves that to the caller, as
		/// CreateSeparateManhole provides. A fresh unique id is taken before the buffer is built,
		/// and the object id returned by the cursor is passed to the object group's DisposeObject
		/// before being returned.
		/// </summary>
		public int CreateManholeUnsafe(INewManholeSource manholeSource) {
			IFogElement manholeElement = Structure["Manhole"];
			IFeatureClass manholeLayer = manholeElement.ESRIFeatureClass;
			string manholeId = manholeElement.GetNewUniqueId();
			using(FOGCursor cursor = FOGCursor.MakeInsertCursor(manholeLayer, false)) {
				IFeatureBuffer featureBuffer = CreateDefaultManholeBuffer(manholeSource, manholeId);
				int objectId = cursor.InsertFeature(featureBuffer);
				manholeElement.FogObjectGroup.DisposeObject(objectId);
				return objectId;
			}
		}

		/// <summary>
		/// Builds the buffer without inserting it. The parameters come from the overridable
		/// CreateNewManholeParameters, and the prototype is null when the source names none. The
		/// full FillBuffer, including custom attributes, runs before OnCreatingFeature sees the
		/// buffer.
		/// </summary>
		public IFeatureBuffer CreateDefaultManholeBuffer(INewManholeSource manholeSource, string manholeId) {
			INewManholeParameters parameters = CreateNewManholeParameters();
			parameters.ManholePrototype = GetManholePrototype(manholeSource.ManholePrototype);
			IFogElement manholeElement = Structure["Manhole"];
			IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);
			ManholeBufferInitializer.Structure = Structure;
			ManholeBufferInitializer.FillBuffer(featureBuffer, new FogBufferInitializeParameters {
				Id = manholeId,
				Location = manholeSource.ManholeToCreate.Location,
				Parameters = parameters
			});
			Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingFeature(featureBuffer, manholeElement.ESRIFeatureClass);
			return featureBuffer;
		}

		/// <summary>
		/// Differs from CreateDefaultManholeBuffer only in calling FillBufferFast, which skips the
		/// subclass's FillCustomAttributes step while still applying prototype values, shape and
		/// ManholeID.
		/// </summary>
		public IFeatureBuffer CreateDefaultManholeBufferFast(INewManholeSource manholeSource, string manholeId) {
			INewManholeParameters parameters = CreateNewManholeParameters();
			parameters.ManholePrototype = GetManholePrototype(manholeSource.ManholePrototype);
			IFogElement manholeElement = Structure["Manhole"];
			IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);
			ManholeBufferInitializer.Structure = Structure;
			ManholeBufferInitializer.FillBufferFast(featureBuffer, new FogBufferInitializeParameters {
				Id = manholeId,
				Location = manholeSource.ManholeToCreate.Location,
				Parameters = parameters
			});
			Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingFeature(featureBuffer, manholeElement.ESRIFeatureClass);
			return featureBuffer;
		}

		/// <summary>
		/// Yields one parameters object per source, in source order, each with its prototype row
		/// loaded; an empty sequence gives an empty list.
		/// </summary>
		public List<INewManholeParameters> CreateManholeCostructionParameters(IEnumerable<INewManholeSource> manholeSources) {
			List<INewManholeParameters> allParameters = new List<INewManholeParameters>();
			foreach(INewManholeSource src in manholeSources) {
				INewManholeParameters parameters = CreateNewManholeParameters();
				parameters.ManholePrototype = GetManholePrototype(src.ManholePrototype);
				allParameters.Add(parameters);
			}
			return allParameters;
		}

		protected virtual INewManholeParameters CreateNewManholeParameters() {
			return new NewManholeParameters();
		}

		/// <summary>
		/// Reads the referenced feature by object id, copies its values into a new row of the
		/// Manhole element and releases the COM feature, so only the copy is kept. A null reference
		/// returns null, which makes buffer filling skip prototype seeding.
		/// </summary>
		private IFogRow GetManholePrototype(IExistingManholeReference manholePrototype) {
			if(manholePrototype == null) {
				return null;
			}
			IFogDataLayerSet manholeElement = (IFogDataLayerSet)Structure["Manhole"];
			IFeature manhole = manholeElement.ESRIFeatureClass.GetFeature(manholePrototype.FeatureOid);
			IFogRow row = manholeElement.CreateRow(manholePrototype.FeatureOid);
			row.FromRowBuffer(manhole);
			CommonUtils.ReleaseComObject(manhole);
			return row;
		}

		/// <summary>
		/// Creates manholes from <see cref="IList{IManholeToCreate}"/>.
		/// </summary>
		/// <returns>List of constructed manholes, one per entry of <paramref name="manholes"/>.</returns>
		public List<FogConstructedManhole> CreateManholes(IList<IManholeToCreate> manholes, INewNetworkPathParameters parameters, NetworkLevelsCalculator levelsCalculator) {
			List<FogConstructedManhole> createdManholes = new List<FogConstructedManhole>();
			IFogElement manholeElement = CurrentProject.Structure["Manhole"];
			IFeatureClass manholeLayer = manholeElement.ESRIFeatureClass;
			// Ids are requested for every entry, but only INewManholeToCreate entries consume one,
			// and manholeId advances only for those. Example: entries [existing, new, reference,
			// new] request 4 ids and use ids 0 and 1.
			IList<string> manholeIds = manholeElement.GetNewUniqueIds(manholes.Count);
			int manholeId = 0;
			for(int i = 0; i < manholes.Count; i++) {
				// An existing manhole keeps its feature id. Levels are attached only when the
				// binding level at index i is not NaN, and then they hold the pipe bottom level at
				// that index.
				if(manholes[i] is IExistingManholeReference) {
					IExistingManholeReference existingManholeRef = (IExistingManholeReference)manholes[i];
					FogConstructedManhole constructedManhole = new FogConstructedManhole {
						Id = existingManholeRef.FeatureId
					};
					INewManholeParameters manholeParameters = parameters.CreateManholeParameters();
					manholeParameters.Level = levelsCalculator.GetManholeBindingLevel(i);
					if(!double.IsNaN(manholeParameters.Level)) {
						ILevelInManhole levels = new LevelInManhole();
						levels.Level = levelsCalculator.GetPipeBottomLevelAtManhole(i);
						constructedManhole.Levels = levels;
					}
					createdManholes.Add(constructedManhole);
				} else if(manholes[i] is IManholeToCreateReference) {
					IManholeToCreateReference manholeToCreateRef = (IManholeToCreateReference)manholes[i];
					// Adds the same FogConstructedManhole instance already built at
					// CollectionIndex. That index has to point to an earlier entry, because later
					// ones are not in the list yet. Entries matching none of the three types add
					// nothing.
					createdManholes.Add(createdManholes[manholeToCreateRef.CollectionIndex]);
				} else if(manholes[i] is INewManholeToCreate) {
					string newManholeId = manholeIds[manholeId++];
					FogConstructedManhole constructedManhole = new FogConstructedManhole {
						Id = newManholeId
					};
					using(FOGCursor cursor = FOGCursor.MakeInsertCursor(manholeLayer)) {
						INewManholeParameters manholeParameters = parameters.CreateManholeParameters();
						manholeParameters.Level = levelsCalculator.GetManholeBindingLevel(i);
						if(!double.IsNaN(manholeParameters.Level)) {
							ILevelInManhole levels = new LevelInManhole();
							levels.Level = levelsCalculator.GetPipeBottomLevelAtManhole(i);
							constructedManhole.Levels = levels;
						}
						IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);
						ManholeBufferInitializer.Structure = Structure;
						ManholeBufferInitializer.FillBuffer(featureBuffer, new FogBufferInitializeParameters {
							Id = newManholeId,
							Location = manholes[i].Location,
							Parameters = manholeParameters
						});
						// OnCreatingFeature runs on the filled buffer before insertion, in the
						// same order as CreateDefaultManholeBuffer followed by
						// CreateManholeUnsafe.
						CurrentProject.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingFeature(featureBuffer, manholeLayer);
						int manholeFeatureId = cursor.InsertFeature(featureBuffer);
						manholeElement.FogObjectGroup.DisposeObject(manholeFeatureId);
					}
					createdManholes.Add(constructedManhole);
				}
			}
			return createdManholes;
		}
	}
}
