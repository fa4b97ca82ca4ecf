/*
 * Builds and refreshes the dataset behind a longitudinal profile. A caller sets the project, then
 * the pipe and node element descriptions, which are also handed to the project's profile elements
 * updater. CreateNewProfileDataset replaces the dataset, and FillContentFromPathSelection loads a
 * selected network path into it. UpdateProfileNetwork later re-reads manholes, pipes and
 * structures from their feature classes by ID. Both routes end by joining the pipe geometries into
 * one path, storing it as the dataset's longitudinal path, and passing it to
 * ProfileCrossingPipesConstructor.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.GraphControls.ConstructPrimitive;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using ArcGisSystem = FOG.Common.ArcGisSystem;

namespace FOG.GraphControls.Management.ProfileAdapting
{
    public class ProfileDatasetConstructor
    {
        private IFogProject m_currentProject;
        private IFogElement m_nodeElement;
        private IFogElement m_pipeElement;
        private ApplicationContext m_appContext;


        public ProfileDatasetConstructor()
        {
            // Starts with an empty default dataset, so ProfileDatasetObject is not null right
            // after construction.
            ProfileDatasetObject = CreateDefaultProfileDataset();
        }

        public IFogProject CurrentProject
        {
            get => m_currentProject;
            // A non-null project gets a new ApplicationContext and its own updater. Setting null
            // keeps the context and updater of the previous project.
            set
            {
                m_currentProject = value;

                if (m_currentProject != null)
                {
                    m_appContext = new ApplicationContext(m_currentProject.ConfigurationManager.Application);
                    ProfileElementsUpdater = m_currentProject.GuiConfiguration.ProfileElementsUpdater;
                }
            }
        }

        public IFogElement PipesClassDescription
        {
            get => m_pipeElement;
            // CurrentProject must be set first, because the updater comes from it; otherwise this
            // throws. The same holds for NodesClassDescription.
            set
            {
                m_pipeElement = value;
                ProfileElementsUpdater.PipeElement = m_pipeElement;
            }
        }

        public IFogElement NodesClassDescription
        {
            get => m_nodeElement;
            set
            {
                m_nodeElement = value;
                ProfileElementsUpdater.NodeElement = m_nodeElement;
            }
        }

        public ILongitudinalProfileDataset ProfileDatasetObject { get; set; }
        private IPath ProfilePath { get; set; }

        private ILongitudinalProfileElementsUpdater ProfileElementsUpdater { get; set; }

        /// <summary>
        /// This replaces the dataset rather than clearing it. The values provider is attached only
        /// when a project is set.
        /// </summary>
        public void CreateNewProfileDataset()
        {
            ProfileDatasetObject = InstantiateProfileDataset();
            InitializeDataset();
        }

        private ILongitudinalProfileDataset InstantiateProfileDataset()
        {
            if (CurrentProject == null)
            {
                return CreateDefaultProfileDataset();
            }
            return ProfileElementsUpdater.CreateNewProfileDataset();
        }

        internal static ILongitudinalProfileDataset CreateDefaultProfileDataset()
        {
            return new LongitudinalProfileDataset();
        }

        private ISpatialReference CurrentProjectSpatialReference => m_currentProject == null ? null : m_currentProject.Structure.CalculationSpatialReference;

        /// <summary>
        /// Uses the application context's focus map, which exists only after a non-null project was
        /// assigned.
        /// </summary>
        private ISpatialReference CurrentMapSpatialReference => m_currentProject == null ? null : m_appContext.FocusMap.SpatialReference;

        private void InitializeDataset()
        {
            if (CurrentProject == null)
            {
                return;
            }
            ProfileDatasetObject.ValuesProvider = CurrentProject.Structure.ProfileValuesProvider;
        }

        public void FillContentFromPathSelection(IFogNetworkPath pathSelection)
        {
            // Entries are appended, so content from an earlier fill remains unless
            // CreateNewProfileDataset ran in between.
            ProfileDatasetObject.Manholes.AddRange(pathSelection.Manholes.Cast<IManholeObject>());
            ProfileDatasetObject.Pipes.AddRange(pathSelection.Pipes.Cast<IPipeObject>());
            // The manholes take their stations from the pipes before the crossing pipes bind to
            // them.
            ProfileDatasetObject.UpdateAllProfileElements();

            // The crossing-pipe step reads CurrentProject.Structure, so filling needs a project.
            IPath profilePathLine = UpdateProfilePath();
            UpdateCrossingPipes(profilePathLine);
            ProfileElementsUpdater.UpdateManholeAndPipeSystem(ProfileDatasetObject.Manholes, ProfileDatasetObject.Pipes);
        }

        internal void UpdateProfileNetwork()
        {
            var longitudinalProfileDataset = ProfileDatasetObject;

            // An empty dataset is left untouched, and no queries run.
            if (longitudinalProfileDataset.IsEmpty)
            {
                return;
            }

            // Pipes follow manholes because their orientation is checked against the manhole list.
            // The path is rebuilt last, so it uses the corrected pipe orientations.
            UpdateProfileManholes();
            UpdateProfilePipes();
            UpdateProfileStructures();
            ProfileElementsUpdater.UpdateManholeAndPipeSystem(longitudinalProfileDataset.Manholes, longitudinalProfileDataset.Pipes);

            IPath profilePathLine = UpdateProfilePath();
            UpdateCrossingPipes(profilePathLine);
        }

        private void UpdateProfileManholes()
        {
            var longitudinalProfileDataset = ProfileDatasetObject;

            string fieldName = m_nodeElement.Fields.FaceIDFieldName;
            // One query fetches all node features whose FaceID field value is in the dataset's
            // manhole ID list.
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, ArcGisSystem.FogQueryConstructor.IdFieldInList(
                m_nodeElement,
                fieldName,
                longitudinalProfileDataset.Manholes.Select(m => m.ID)));
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_nodeElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (ESRI.ArcGIS.Geodatabase.IFeature feature in cursor.Features)
                {
                    string featureID = m_nodeElement.GetRowValue<string>(feature, fieldName);
                    if (string.IsNullOrEmpty(featureID))
                    {
                        continue;
                    }

                    // A manhole ID may occur more than once in the profile, and every occurrence
                    // is updated from the same feature.
                    foreach (var indexedNode in longitudinalProfileDataset.Manholes.FindAllById(featureID))
                    {
                        ProfileElementsUpdater.UpdateManholeObject(indexedNode.ConstructObject, feature);
                    }
                }
            }
        }

        private void UpdateProfilePipes()
        {
            var longitudinalProfileDataset = ProfileDatasetObject;

            string fieldName = m_pipeElement.Fields.FaceIDFieldName;
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, ArcGisSystem.FogQueryConstructor.IdFieldInList(
                m_pipeElement,
                fieldName,
                longitudinalProfileDataset.Pipes.Select(p => p.ID)));
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_pipeElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (ESRI.ArcGIS.Geodatabase.IFeature feature in cursor.Features)
                {
                    string featureID = m_pipeElement.GetRowValue<string>(feature, fieldName);
                    if (string.IsNullOrEmpty(featureID))
                    {
                        continue;
                    }

                    // As with manholes, every pipe entry sharing this ID is updated.
                    foreach (var indexedPipe in longitudinalProfileDataset.Pipes.FindAllById(featureID))
                    {
                        var pipe = indexedPipe.ConstructObject;
                        ProfileElementsUpdater.UpdatePipeObject(pipe, feature);

                        // The manhole at the pipe's own index is taken as its upstream node. For
                        // example, the pipe at index 2 is checked against Manholes[2], and if its
                        // FromManholeID names another manhole the pipe is inverted.
                        IManholeObject upstreamNode = longitudinalProfileDataset.Manholes[indexedPipe.Index];
                        if (pipe.FromManholeID != upstreamNode.ID)
                        {
                            pipe.InvertOrientation();
                        }
                    }
                }
            }
        }

        private void UpdateProfileStructures()
        {
            // Structures hang off both manholes and pipes. They are grouped by type, so each
            // type's feature class is queried once.
            var structuresByType = CollectAllExistingStructuresInDataset(ProfileDatasetObject);

            foreach (string structureElementName in structuresByType.Keys)
            {
                UpdateStructuresOfType(structuresByType, structureElementName);
            }
        }

        private static StructuresByTypeDictionary CollectAllExistingStructuresInDataset(ILongitudinalProfileDataset longitudinalProfileDataset)
        {
            var structuresByType = new StructuresByTypeDictionary();
            foreach (IManholeObject manhole in longitudinalProfileDataset.Manholes)
            {
                foreach (IStructureObject structure in manhole.Structures)
                {
                    structuresByType.Add(structure);
                }
            }

            foreach (IPipeObject pipe in longitudinalProfileDataset.Pipes)
            {
                foreach (IStructureObject structure in pipe.Structures)
                {
                    structuresByType.Add(structure);
                }
            }
            return structuresByType;
        }

        private void UpdateStructuresOfType(StructuresByTypeDictionary structuresByType, string structureElementName)
        {
            var structureObjectsById = structuresByType[structureElementName];
            // The OIDs of this type form the IN list of a single query on the type's OID field.
            string idList = FOGCursor.CreateCommaSeparatedList(structureObjectsById.Keys, false);

            // The structure's type name is used as the element name in the project structure.
            IFogElement structureElement = CurrentProject.Structure[structureElementName];
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                $"{structureElement.Fields.OIDFieldName} IN ({idList})");

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(structureElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (ESRI.ArcGIS.Geodatabase.IFeature feature in cursor.Features)
                {
                    int structureFID = feature.OID;
                    // Features outside the collected OIDs are skipped.
                    if (!structureObjectsById.ContainsKey(structureFID))
                    {
                        continue;
                    }
                    ProfileElementsUpdater.UpdateStructureObject(structureObjectsById[structureFID], feature, structureElement);
                }
            }
        }

        private IPath UpdateProfilePath()
        {
            // The new path takes the pipe feature class's spatial reference, which matches the
            // copied pipe geometries.
            ProfilePath = new PathClass { SpatialReference = GdbUtils.GetSpatialReference(m_pipeElement.ESRIFeatureClass) };
            ISegmentCollection profilePath = (ISegmentCollection)ProfilePath;
            foreach (IPipeObject pipeObject in ProfileDatasetObject.Pipes)
            {
                // Only the first part of each pipe's geometry is used. It is copied, so reversing
                // it leaves the pipe's own geometry intact.
                IPath pipePath = ((IGeometryCollection)GeometryUtils.CreateCopy(pipeObject.AssociatedGeometry)).get_Geometry(0) as IPath;
                // The path is reversed when exactly one flag is set. A pipe that is both reversed
                // and digitized against its logical direction needs no turn, because the two
                // cancel.
                if (pipeObject.IsReverseOrientation ^ pipeObject.IsPipeDigitizedAgainstLogicalDirection)
                {
                    pipePath.ReverseOrientation();
                }
                // Segments are appended in the dataset's pipe order.
                profilePath.AddSegmentCollection(GeometryUtils.CreateCopy(pipePath) as ISegmentCollection);
            }
            // The copy is taken before projection, so the returned path stays in the pipe feature
            // class's reference. The stored LongitudinalPath is passed through projection into the
            // project's calculation reference.
            IPath result = GeometryUtils.CreateCopy(ProfilePath);

            GeometryUtils.Project(ProfilePath, CurrentProjectSpatialReference);
            ProfileDatasetObject.LongitudinalPath = ProfilePath;
            return result;
        }

        private void UpdateCrossingPipes(IPath profilePathInProjectSR)
        {
            // The crossing-pipe constructor gets both paths: the argument returned by
            // UpdateProfilePath and the projected ProfilePath.
            var profileCrossingPipes = new ProfileCrossingPipesConstructor
            {
                Structure = CurrentProject.Structure,
                CurrentMapSpatialReference = CurrentMapSpatialReference,
                ProfileDatasetObject = ProfileDatasetObject,
                ProfileElementsUpdater = ProfileElementsUpdater,
                ProfilePath = ProfilePath
            };
            profileCrossingPipes.UpdateCrossingPipes(profilePathInProjectSR);
        }

        /// <summary>
        /// Holds the structures of one type, keyed by OID.
        /// </summary>
        private class StructuresByOidDictionary : Dictionary<int, IStructureObject> { }

        private class StructuresByTypeDictionary : Dictionary<string, StructuresByOidDictionary>
        {
            /// <summary>
            /// Creates the inner dictionary for a type's first structure. Assigning by index means
            /// a structure reached twice, for example through two elements, overwrites itself
            /// instead of throwing.
            /// </summary>
            public void Add(IStructureObject structure)
            {
                StructuresByOidDictionary structuresByOid;
                if (!TryGetValue(structure.Type, out structuresByOid))
                {
                    this[structure.Type] = structuresByOid = new StructuresByOidDictionary();
                }

                structuresByOid[structure.OID] = structure;
            }
        }
    }
}
