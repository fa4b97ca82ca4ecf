/*
 * Builds manhole features for the structure's manhole layer. It works either one at a time, from a
 * source location and an optional prototype manhole, or as a batch for a new network path in which
 * some entries reuse existing or earlier manholes. Each buffer is built the same way. A feature
 * buffer of the manhole class is filled by the buffer initializer, whose Structure has first been
 * set to the current one. It then passes through the object group factory's OnCreatingFeature
 * before being inserted or returned. Only CreateSeparateManhole opens its own editing operation;
 * the other inserting methods run inside whatever editing the caller has started.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.Construction;

namespace FOG.Project.Network
{
    public abstract class FogManholeConstructor
    {
        protected abstract void CreateManhole(IFeatureBuffer featureBuffer, IFogElement manholeElement, INewManholeParameters parameters);

        protected FogManholeConstructor(IBelnoTra extension)
        {
            Extension = extension;
        }

        protected IBelnoTra Extension { get; private set; }

        protected IFogProject CurrentProject
        {
            get { return ((IFOGRepository)Extension.ProjectRepository).CurrentProject; }
        }

        /// <summary>
        /// Returns null when no project is loaded; Network follows the same null chain.
        /// </summary>
        protected IFogStructure Structure
        {
            get
            {
                return CurrentProject != null ? CurrentProject.Structure : null;
            }
        }

        protected IFogNetwork Network
        {
            get
            {
                return Structure != null ? Structure.Network : null;
            }
        }

        /// <summary>
        /// This initializer is not assigned in this class, yet every buffer method dereferences it.
        /// A subclass has to set it before any manhole is built.
        /// </summary>
        protected FogNewManholeBufferInitializer ManholeBufferInitializer { get; set; }


        /// <summary>
        /// Wraps CreateManholeUnsafe in an editing operation on the manhole workspace and returns
        /// the new object id. Any exception aborts the operation, if it was created, and is
        /// rethrown with a bare throw so the original stack trace is kept.
        /// </summary>
        public int CreateSeparateManhole(INewManholeSource manholeSource)
        {
            int manholeOid;
            FogWorkspaceEditingOperation separateOperation = null;
            try
            {
                IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
                separateOperation = FogWorkspaceEditingOperation.Create(manholeElement.Workspace);
                separateOperation.StartEditing();

                manholeOid = CreateManholeUnsafe(manholeSource);

                separateOperation.StopEditing(Common.Properties.Resources.UNDO_REDO_CREATE_MANHOLE);

            }
            catch
            {
                if (separateOperation != null)
                {
                    separateOperation.AbortEditing();
                }
                throw;
            }

            return manholeOid;
        }

        /// <summary>
        /// Inserts one manhole without opening any editing of its own. The name comes from the
        /// project's free-name lookup before the cursor opens. After the insert, the new object id
        /// is passed to the manhole object group's DisposeObject.
        /// </summary>
        public int CreateManholeUnsafe(INewManholeSource manholeSource)
        {
            int manholeOid;

            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeatureClass manholeClass = manholeElement.ESRIFeatureClass;

            string freeManholeName = CurrentProject.GetFreeName(manholeElement);

            using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(manholeClass, false))
            {
                IFeatureBuffer manholeBuffer = CreateDefaultManholeBuffer(manholeSource, freeManholeName);

                manholeOid = insertCursor.InsertFeature(manholeBuffer);
                manholeElement.FOGObjectGroup.DisposeObject(manholeOid);
            }

            return manholeOid;
        }




        /// <summary>
        /// Returns a filled buffer that has not been inserted, leaving the insert to the caller. A
        /// null prototype in the source produces parameters with a null prototype.
        /// </summary>
        public IFeatureBuffer CreateDefaultManholeBuffer(INewManholeSource manholeSource, string manholeId)
        {

            INewManholeParameters newManholeParameters = CreateNewManholeParameters();
            newManholeParameters.ManholePrototype = GetManholePrototype(manholeSource.ManholePrototype);

            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeatureBuffer manholeBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);

            // This is set before every fill because the initializer is shared, and Structure is
            // re-read from the current project on each call.
            ManholeBufferInitializer.Structure = Structure;
            ManholeBufferInitializer.FillBuffer(
                manholeBuffer,
                new FogBufferInitializeParameters
                {
                    Id = manholeId,
                    Location = manholeSource.ManholeToCreate.Location,
                    Parameters = newManholeParameters
                });

            Structure.ObjectGroupFactory.OnCreatingFeature(manholeBuffer, manholeElement.ESRIFeatureClass);
            return manholeBuffer;
        }



        /// <summary>
        /// Performs the same steps as CreateDefaultManholeBuffer, except that the initializer's
        /// FillBufferFast fills the buffer.
        /// </summary>
        public IFeatureBuffer CreateDefaultManholeBufferFast(INewManholeSource manholeSource, string manholeId)
        {

            INewManholeParameters newManholeParameters = CreateNewManholeParameters();
            newManholeParameters.ManholePrototype = GetManholePrototype(manholeSource.ManholePrototype);

            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeatureBuffer manholeBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);

            ManholeBufferInitializer.Structure = Structure;
            ManholeBufferInitializer.FillBufferFast(
                manholeBuffer,
                new FogBufferInitializeParameters
                {
                    Id = manholeId,
                    Location = manholeSource.ManholeToCreate.Location,
                    Parameters = newManholeParameters
                });

            Structure.ObjectGroupFactory.OnCreatingFeature(manholeBuffer, manholeElement.ESRIFeatureClass);
            return manholeBuffer;
        }






        /// <summary>
        /// Takes parameters that are already built, for example by
        /// CreateManholeCostructionParameters, so prototype lookups can be done once per source
        /// ahead of buffer creation.
        /// </summary>
        public IFeatureBuffer CreateDefaultManholeBuffer(INewManholeParameters newManholeParameters, INewManholeSource manholeSource, string manholeId)
        {
            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeatureBuffer manholeBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);

            ManholeBufferInitializer.Structure = Structure;
            ManholeBufferInitializer.FillBuffer(
                manholeBuffer,
                new FogBufferInitializeParameters
                {
                    Id = manholeId,
                    Location = manholeSource.ManholeToCreate.Location,
                    Parameters = newManholeParameters
                });

            Structure.ObjectGroupFactory.OnCreatingFeature(manholeBuffer, manholeElement.ESRIFeatureClass);
            return manholeBuffer;
        }


        /// <summary>
        /// Builds one parameters object per source, in source order, so the i-th result pairs with
        /// the i-th source. An empty sequence gives an empty list.
        /// </summary>
        public List<INewManholeParameters> CreateManholeCostructionParameters(IEnumerable<INewManholeSource> manholeSources)
        {
            List<INewManholeParameters> manholeParametersCollection = new List<INewManholeParameters>();

            foreach (INewManholeSource manholeSource in manholeSources)
            {
                INewManholeParameters newManholeParameters = CreateNewManholeParameters();
                newManholeParameters.ManholePrototype = GetManholePrototype(manholeSource.ManholePrototype);
                manholeParametersCollection.Add(newManholeParameters);
            }

            return manholeParametersCollection;
        }

        /// <summary>
        /// This is virtual so a subclass can supply its own parameters type. The two single-source
        /// buffer builders and CreateManholeCostructionParameters all create their parameters
        /// through it.
        /// </summary>
        protected virtual INewManholeParameters CreateNewManholeParameters()
        {
            return new NewManholeParameters();
        }

        /// <summary>
        /// Reads the prototype feature by its object id and copies its values into a new row of the
        /// manhole element via FromRowBuffer. It then releases the COM feature, so only the copy is
        /// kept.
        /// </summary>
        private IFogRow GetManholePrototype(IExistingManholeReference manholePrototype)
        {
            if (manholePrototype == null)
            {
                return null;
            }

            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeature manholeFeature = manholeElement.ESRIFeatureClass.GetFeature(manholePrototype.FeatureOid);

            IFogRow manholeReference = manholeElement.CreateRow(manholePrototype.FeatureOid);
            manholeReference.FromRowBuffer(manholeFeature);
            CommonUtils.ReleaseComObject(manholeFeature);

            return manholeReference;
        }

        /// <summary>
        /// Walks the path's manholes by index and returns one entry per matched item. Existing
        /// manholes keep their feature id and get levels from the pipe binding at that index.
        /// Reference items repeat an entry already built, and new manholes are inserted under the
        /// next free name. Example: [new, existing, reference to 0, new] uses free names 0 and 1
        /// and returns four entries, the third being the same object as the first.
        /// </summary>
        public List<FogConstructedManhole> CreateManholes(IList<IManholeToCreate> manholes,
                                                           INewNetworkPathParameters parameters,
                                                           NetworkLevelsCalculator levelsCalculator)
        {

            List<FogConstructedManhole> constructedManholes = new List<FogConstructedManhole>();
            IFogElement manholeElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeatureClass manholeClass = manholeElement.ESRIFeatureClass;

            // Names are requested for every item, which is more than needed when some items are
            // existing manholes or references. Only new manholes take them, in order, via
            // manholesCreatedNumber.
            IList<string> freeManholeNames = CurrentProject.GetFreeNames(manholeElement, manholes.Count);

            int manholesCreatedNumber = 0;
            for (int manholeIndex = 0; manholeIndex < manholes.Count; manholeIndex++)
            {

                IManholeToCreate manhole = manholes[manholeIndex];
                if (manhole is IExistingManholeReference)
                {
                    IExistingManholeReference existingManhole = (IExistingManholeReference)manholes[manholeIndex];
                    constructedManholes.Add(
                                               new FogConstructedManhole
                                               {
                                                   Id = existingManhole.FeatureId,
                                                   Levels = levelsCalculator.GetPipeBindingAtManhole(parameters.ManholeLevelsCollection[manholeIndex], manholeIndex)
                                               });
                }
                else if (manhole is IManholeToCreateReference)
                {
                    IManholeToCreateReference manholeRefference = (IManholeToCreateReference)manholes[manholeIndex];
                    // CollectionIndex indexes the result list, so it must point to an earlier item
                    // or the List indexer throws. It matches input positions only while every
                    // earlier item was one of the three kinds, because unmatched items add nothing
                    // to the list.
                    constructedManholes.Add(constructedManholes[manholeRefference.CollectionIndex]);
                }
                else if (manhole is INewManholeToCreate)
                {
                    string manholeName = freeManholeNames[manholesCreatedNumber++];
                    FogConstructedManhole newManhole = new FogConstructedManhole { Id = manholeName };

                    // A fresh insert cursor is opened for each new manhole and disposed after its
                    // single insert.
                    using (FOGCursor manholeInsertCursor = FOGCursor.MakeInsertCursor(manholeClass))
                    {
                        INewManholeParameters newManholeParameters = parameters.CreateManholeParameters();
                        newManholeParameters.Level = levelsCalculator.GetManholeBindingLevel(manholeIndex);
                        // A NaN binding level leaves the entry's Levels unassigned. Otherwise the
                        // entry records the pipe bottom level at this manhole, with status
                        // Assigned.
                        if (!double.IsNaN(newManholeParameters.Level))
                        {
                            ILevelInManhole levelInManhole = new LevelInManhole();
                            levelInManhole.Level = levelsCalculator.GetPipeBottomLevelAtManhole(manholeIndex);
                            levelInManhole.Status = fogMeasurementTypes.Assigned;
                            newManhole.Levels = levelInManhole;
                        }
                        IFeatureBuffer manholeBuffer = GdbUtils.CreateFeatureBuffer(manholeElement.ESRIFeatureClass);
                        ManholeBufferInitializer.Structure = Structure;
                        ManholeBufferInitializer.FillBuffer(
                            manholeBuffer,
                            new FogBufferInitializeParameters
                            {
                                Id = manholeName,
                                Location = manhole.Location,
                                Parameters = newManholeParameters
                            });

                        // The factory hook runs on the filled buffer just before it is inserted,
                        // as in the single-manhole paths.
                        CurrentProject.Structure.ObjectGroupFactory.OnCreatingFeature(manholeBuffer, manholeClass);

                        int manholeOid = manholeInsertCursor.InsertFeature(manholeBuffer);
                        manholeElement.FOGObjectGroup.DisposeObject(manholeOid);
                    }
                    constructedManholes.Add(newManhole);
                }
            }
            return constructedManholes;
        }
    }
}
