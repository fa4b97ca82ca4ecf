/*
 * Builds ordered sewer paths of manholes and pipes and gives access to network editing tools. A
 * path comes either from lists of IDs (RestoreExistingNetworkPath) or from the current map
 * selection (CollectSelectionToNetworkPath). Both fill a per-call construction context in a fixed
 * order: manholes are converted first and their points stored, then pipes, which need both end
 * manholes already stored. Structures can then be collected, and the path is assembled in ID
 * order, in routing-tool order, or by walking pipe connections outward from one manhole in both
 * directions. The other public methods hand work to helper objects, refresh the map and leave
 * error checking, statistics and the snapping command to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Extension.Network;
using FOG.Interfaces;
using FOG.Project.Network.Assign;
using FOG.Project.Network.Construction;
using FOG.Project.Network.Duplication;
using FOG.Project.Network.Interpolate;
using FOG.Project.Network.MissingManholes;
using FOG.Project.Validation;
namespace FOG.Project.Network
{
    /// <summary>
    /// Subclasses must supply InitializeOldStyleErrorChecking, ShowNetworkStatistics and
    /// SnappingPipeToManholeCommand. LevelAdjuster, ManholeConstructor and PipeNetworkConstructor
    /// are not assigned by this constructor, so the manhole and pipe-network methods below work
    /// only once a subclass has set them.
    /// </summary>
    public abstract class FogNetwork : IFogNetwork
    {
        #region Constants

        /// <summary>
        /// Value given to TemporaryGroupLayer by the constructor; subclasses may replace it through
        /// the protected setter.
        /// </summary>
        private const string DEFAULT_TEMPORARY_GROUP_LAYER_NAME = "Temporary layers";

        #endregion

        #region Variables

        /// <summary>
        /// Wraps the host application; this class uses it for owner windows, messages, map
        /// refreshes and running commands.
        /// </summary>
        protected Common.ApplicationContext m_appContext;

        /// <summary>
        /// information about a selected group of objects.
        /// </summary>
        protected IFogNetworkSelection m_networkSelection;

        /// <summary>
        /// Source of the application and the project repository. CurrentProject is read through it
        /// on every access, so a change of project is seen without rebuilding this object.
        /// </summary>
        protected IBelnoTra m_extension;

        protected IWorkspace m_temporaryWorkspace;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets default level field names. Roughness and pipe structure type names start empty and
        /// are left for subclasses to set.
        /// </summary>
        protected FogNetwork(IBelnoTra extension)
        {
            ModelTopLevelFieldName = "TopLevel";
            ModelTopStatusFieldName = "TopStatus";
            ModelBottomLevelFieldName = "BottomLevel";
            ModelBottomStatusFieldName = "BottomStatus";
            ModelRoughnessFieldName = string.Empty;
            ModelPipeStructureTypeFieldName = string.Empty;
            m_extension = extension;
            // Depends on m_extension being assigned on the line above, because the context is
            // built from its Application.
            m_appContext = new Common.ApplicationContext(m_extension.Application);
            TemporaryGroupLayer = DEFAULT_TEMPORARY_GROUP_LAYER_NAME;
            // Bottom levels are the default reference for processing until a subclass changes it.
            PipeLevelType = PipeLevelLocationType.Bottom;
            LevelAssignerGui = new FogLevelAssignerWithGui(extension);
            LevelInterpolatorGui = new FogLevelInterpolatorWithGui(extension);
            SlopeCalculator = new FogNetworkSlopeCalculator();
    }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the current selection
        /// </summary>
        public IFogNetworkSelection Selection => m_networkSelection;

        /// <summary>
        /// Evaluated on every access and may be null, which is why the path methods test it before
        /// use.
        /// </summary>
        protected IFogProject CurrentProject => m_extension.ProjectRepository.CurrentProject;

        /// <summary>
        /// Dereferences CurrentProject with no null check, so callers test CurrentProject first, as
        /// RestoreExistingNetworkPath does.
        /// </summary>
        protected IFogStructure Structure => CurrentProject.Structure;

        /// <summary>
        /// Preference for top or bottom sewer for which the
        /// level is known and processing will be carried out in.
        /// </summary>
        public PipeLevelLocationType PipeLevelType { get; protected set; }

        public IAdjustLevels LevelAdjuster { get; protected set; }

        public ILevelAssignerWithGui LevelAssignerGui { get; protected set; }

        public ILevelInterpolatorWithGui LevelInterpolatorGui { get; protected set; }


        /// <summary>
        /// Used by CreateSeparateManhole, CreateManholeUnsafe and CreateMissingManholes.
        /// </summary>
        public FogManholeConstructor ManholeConstructor { get; protected set; }

        /// <summary>
        /// Created once in the constructor; CalculateSlopeInFormattedUnits hands its work to it.
        /// </summary>
        protected FogNetworkSlopeCalculator SlopeCalculator { get; set; }

        /// <summary>
        /// Used by the CreatePipeNetwork methods, each of which sets its MapSpatialReference first.
        /// </summary>
        protected FogPipeNetworkConstructor PipeNetworkConstructor { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Tries to construct network path of given network element identificators
        /// </summary>
        /// <param name="pathConverter"></param>
        /// <param name="manholeIds">network path manhole identificators</param>
        /// <param name="pipeIds">network path pipe identificators</param>
        /// <param name="collectStructures">flag which indicates the necessity to collect structures</param>
        public IFogNetworkPath RestoreExistingNetworkPath(IFogNetworkPathConverter pathConverter, IList<string> manholeIds, IList<string> pipeIds, bool collectStructures)
        {
            // With no project or no object group factory, an empty path is returned rather than an
            // exception thrown.
            IFogNetworkPath networkPath = new FogNetworkPath();

            // The || short-circuits, so Structure is only read when CurrentProject is not null.
            if (CurrentProject == null || Structure.ObjectGroupFactory == null)
            {
                return networkPath;
            }

            // When pathConverter is null the context falls back to a base converter built from the
            // project's Pipe and Manhole elements.
            var pathConstructionContext = new NetworkPathConstructionContext(pathConverter, CurrentProject);

            // Manholes must be converted before pipes: each pipe looks up both end manholes in
            // NodeGeometries and throws a validation exception if either is absent. For example,
            // pipe P1 from A to B needs both A and B in manholeIds.
            ConvertPathManholes(pathConstructionContext, manholeIds);
            ConvertPathPipes(pathConstructionContext, pipeIds);

            // Both kinds are empty, for example when none of the given IDs matched a feature.
            if (pathConstructionContext.NotEnoughElementsForPathConstruction())
            {
                throw new ArgumentException(Common.Properties.Resources.NOT_ENOUGH_ELEMENTS_IN_SELECTION);
            }

            // Reached only when exactly one kind was converted, such as manholes with no pipes, so
            // no connected path can exist.
            if (pathConstructionContext.NotConnectedElementsDiscoveredDuringPathConstruction())
            {
                throw new ArgumentException(Common.Properties.Resources.NOT_CONNECTED_ELEMENTS_IN_SELECTION);
            }
            
            if (collectStructures)
            {
                CollectAssociatedStructures(pathConstructionContext);
            }

            // Builds the path in the order the caller gave the IDs; no connection walk is done on
            // this route.
            AddPipesAndManholesToNetworkPath(pathConstructionContext, manholeIds, pipeIds, networkPath);

            return networkPath;
        }

        /// <summary>
        /// Tries to convert selected network path elements to network path
        /// </summary>
        /// <param name="pathConverter">provides network path elements conversion functionality</param>
        /// <param name="collectStructures">flag which indicates the necessity to collect structures</param>
        public IFogNetworkPath CollectSelectionToNetworkPath(IFogNetworkPathConverter pathConverter, bool collectStructures)
        {
            // The selection context adds OID-keyed maps and per-manhole connection records on top
            // of the ID-keyed storage.
            var pathConstructionContext = new SelectionBasedNetworkPathConstructionContext(pathConverter, CurrentProject);
            // Takes the context's converter so that a null argument is replaced by the default
            // converter, which the walk-based assembly below also uses.
            pathConverter = pathConstructionContext.PathConverter;

            // Both layers are needed because the selected features are read from each layer.
            if (!pathConstructionContext.ArePipeAndManholeLayersAvailable())
            {
                throw new ArgumentException(Common.Properties.Resources.BOTH_MANHOLE_AND_PIPE_LAYERS_REQUIRED);
            }

            IFogNetworkPath networkPath = new FogNetworkPath();

            // Manholes first, so every selected manhole has a connection record before pipes
            // register against their end manholes.
            ConvertSelectedPathManholes(pathConstructionContext);
            ConvertSelectedPathPipes(pathConstructionContext);

            if (pathConstructionContext.NotEnoughElementsForPathConstruction())
            {
                throw new ArgumentException(Common.Properties.Resources.NOT_ENOUGH_ELEMENTS_IN_SELECTION);
            }

            if (pathConstructionContext.NotConnectedElementsDiscoveredDuringPathConstruction())
            {
                throw new ArgumentException(Common.Properties.Resources.NOT_CONNECTED_ELEMENTS_IN_SELECTION);
            }

            if (collectStructures)
            {
                CollectAssociatedStructures(pathConstructionContext);
            }

            // The routing tool's stored order is reused only when it matches the current selection
            // exactly; otherwise the check clears it and the path is found by walking connections.
            if (CurrentProject != null && Structure.ObjectGroupFactory != null &&
                IsSelectionGeneratedByRoutingTool(pathConstructionContext))
            {
                IFogRoutingSelectionOids routingSelection = CurrentProject.Structure.ObjectGroupFactory.RoutingSelection;
                int[] selectedManholeOids = routingSelection.SelectedManholeOids;
                int[] selectedPipeOids = routingSelection.SelectedPipeOids;
                // A simple chain of n pipes has n + 1 manholes; for example 3 pipes must come with
                // 4 manholes.
                if (selectedManholeOids.Length != selectedPipeOids.Length + 1)
                {
                    throw new Exception("Routing selection tool has left erroneous selection");
                }
                AddPipesAndManholesToNetworkPath(pathConstructionContext, selectedManholeOids, selectedPipeOids, networkPath);
            }
            else
            {
                // Any converted manhole can start the walk, because the walk extends in both
                // directions from it.
                string startID = pathConstructionContext.GetAnyCovertedNodeId();
                // Throws KeyNotFoundException if the ID is not a converted node;
                // NotEnoughElementsForPathConstruction and
                // NotConnectedElementsDiscoveredDuringPathConstruction have already ensured at
                // least one manhole exists.
                NetworkPathPrototype networkPathPrototype = ConstructNetworkPathFromAbstractMapSelection(pathConstructionContext, startID);
                AddPipesAndManholesToNetworkPath(pathConverter, networkPath, networkPathPrototype);
            }

            // Continuity check. If the selection holds two separate chains, the walk from one of
            // them never reaches the other, so the counts fall short of the selection and the
            // exception is raised. Distinct is used because a closed ring ends with a copy of its
            // first manhole.
            if (networkPath.Manholes.Select(m => m.ID).Distinct().Count() != pathConstructionContext.ConvertedNodesByOid.Count ||
                networkPath.Pipes.Count != pathConstructionContext.ConvertedPipesByOid.Count)
            {
                throw new ArgumentException(Common.Properties.Resources.PATH_IS_NOT_CONTINOUS);
            }

            return networkPath;
        }

        /// <summary>
        /// Assembles a path from ID lists in their given order, treating manholeIds[i] as the
        /// upstream end of pipeIds[i]. An ID seen again gets a copy from the converter, so every
        /// path entry is its own object. Unknown IDs make the dictionary lookups throw
        /// KeyNotFoundException.
        /// </summary>
        private static void AddPipesAndManholesToNetworkPath(NetworkPathConstructionContext pathConstructionContext,
            IList<string> manholeIds, IList<string> pipeIds, IFogNetworkPath networkPath)
        {
            IFogNetworkPathConverter pathConverter = pathConstructionContext.PathConverter;
            Dictionary<string, string> elementsAlreadyAddedToNetworkPath = new Dictionary<string, string>();

            foreach (string manholeId in manholeIds)
            {
                IFogNetworkPathManhole manhole = pathConstructionContext.GetConvertedNode(manholeId);
                if (elementsAlreadyAddedToNetworkPath.ContainsKey(manholeId))
                {
                    networkPath.Manholes.Add(pathConverter.CreateManholeEntryCopy(manhole));
                }
                else
                {
                    networkPath.Manholes.Add(manhole);
                    elementsAlreadyAddedToNetworkPath[manholeId] = manholeId;
                }
            }

            // The same dictionary is reused for pipes; manhole and pipe IDs are tracked
            // separately.
            elementsAlreadyAddedToNetworkPath.Clear();

            for (int i = 0; i < pipeIds.Count; i++)
            {
                string pipeId = pipeIds[i];
                IFogNetworkPathPipe pipe = pathConstructionContext.GetConvertedPipe(pipeId);
                if (elementsAlreadyAddedToNetworkPath.ContainsKey(pipeId))
                {
                    pipe = pathConverter.CreatePipeEntryCopy(pipe);
                }
                else
                {
                    elementsAlreadyAddedToNetworkPath[pipeId] = pipeId;
                }
                // Orients each pipe so that it starts at the manhole with the same index. With
                // manholes [A, B, C] and pipe P2 stored from C to B, manholeIds[1] is B, not C, so
                // P2 is inverted to run B to C.
                if (pipe.FromManholeID != manholeIds[i])
                {
                    pipe.InvertOrientation();
                }
                networkPath.Pipes.Add(pipe);
            }
        }

        /// <summary>
        /// Same assembly for OIDs stored by the routing tool. OIDs with no converted element are
        /// skipped, and the pipe at index i is oriented against the path manhole at index i.
        /// </summary>
        private static void AddPipesAndManholesToNetworkPath(SelectionBasedNetworkPathConstructionContext pathConstructionContext,
            IEnumerable<int> selectedManholeOids, int[] selectedPipeOids, IFogNetworkPath networkPath)
        {
            IFogNetworkPathConverter pathConverter = pathConstructionContext.PathConverter;
            IDictionary<int, IFogNetworkPathManhole> convertedNodesByOid = pathConstructionContext.ConvertedNodesByOid;
            IDictionary<int, IFogNetworkPathPipe> convertedPipesByOid = pathConstructionContext.ConvertedPipesByOid;
            Dictionary<int, int> elementsAlreadyAddedToNetworkPath = new Dictionary<int, int>();
            
            foreach (int oid in selectedManholeOids)
            {
                // TryGetValue leaves out any OID that was not part of the converted selection, so
                // no lookup throws here.
                if (convertedNodesByOid.TryGetValue(oid, out IFogNetworkPathManhole manhole))
                {
                    IFogNetworkPathManhole manholeEntry = manhole;
                    // Repeats are detected by the manhole's own OID, so a manhole visited twice
                    // gets a separate copy on its second visit.
                    if (elementsAlreadyAddedToNetworkPath.ContainsKey(manhole.OID))
                    {
                        manholeEntry = pathConverter.CreateManholeEntryCopy(manhole);
                    }
                    else
                    {
                        elementsAlreadyAddedToNetworkPath[manhole.OID] = manhole.OID;
                    }
                    networkPath.Manholes.Add(manholeEntry);
                }
            }

            elementsAlreadyAddedToNetworkPath.Clear();

            for (int i = 0; i < selectedPipeOids.Length; i++)
            {
                if (convertedPipesByOid.TryGetValue(selectedPipeOids[i], out IFogNetworkPathPipe pipe))
                {
                    IFogNetworkPathPipe pipeEntry = pipe;
                    if (elementsAlreadyAddedToNetworkPath.ContainsKey(pipe.OID))
                    {
                        pipeEntry = pathConverter.CreatePipeEntryCopy(pipe);
                    }
                    else
                    {
                        elementsAlreadyAddedToNetworkPath[pipe.OID] = pipe.OID;
                    }
                    // The pipe must start at the manhole at the same position; otherwise its
                    // orientation is flipped.
                    if (networkPath.Manholes[i].ID != pipeEntry.FromManholeID)
                    {
                        pipeEntry.InvertOrientation();
                    }
                    networkPath.Pipes.Add(pipeEntry);
                }
            }
        }

        /// <summary>
        /// Reads only the selected features of the pipe layer. Each converted pipe goes into the
        /// OID map and is registered as a connection at both of its end manholes.
        /// </summary>
        private static void ConvertSelectedPathPipes(
            SelectionBasedNetworkPathConstructionContext pathConstructionContext)
        {
            IDictionary<string, FogNetworkManholeConnection> nodeConnections = pathConstructionContext.NodeConnections;

            using (var cursor = FOGCursor.MakeSearchCursor(pathConstructionContext.PipeElement.ESRIFeatureLayer,
                       null, recycling: true, options: CursorOptions.Selected))
            {
                foreach (IFeature pipeFeature in cursor.Features)
                {
                    IFogNetworkPathPipe convertedPipe =
                        ConvertPathPipeFeatureAndAddItToStorages(pathConstructionContext, pipeFeature);
                    pathConstructionContext.ConvertedPipesByOid.Add(convertedPipe.OID, convertedPipe);
                    // Must come after the manholes are converted, since each end manhole's
                    // connection record is looked up by ID.
                    RegisterConnectionsBetweenPipeAndFromToManholes(convertedPipe, nodeConnections);
                }
            }
        }

        /// <summary>
        /// Queries the pipe feature class with a where clause of the form "IDField IN (list)" built
        /// from the given IDs.
        /// </summary>
        private static void ConvertPathPipes(NetworkPathConstructionContext pathConstructionContext,
            IEnumerable<string> pipeIds)
        {
            IFogElement pipeElement = pathConstructionContext.PipeElement;
            string commaSeparatedPipeIds = FOGCursor.CreateCommaSeparatedList(pipeIds, true);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                $"{pipeElement.Fields.IDField.ESRIName} IN ({commaSeparatedPipeIds})");
            using (var cursor =
                   FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureClass, queryFilter, recycling: true))
            {
                foreach (IFeature pipeFeature in cursor.Features)
                {
                    ConvertPathPipeFeatureAndAddItToStorages(pathConstructionContext, pipeFeature);
                }
            }
        }

        /// <summary>
        /// Converts one pipe feature and checks it in order: the converter result must be non-null,
        /// both end IDs must be set, and both ends must be already converted manholes. Then it
        /// records the pipe's name for structure lookup, works out its digitized direction and
        /// stores it, and a repeated pipe ID throws a validation exception.
        /// </summary>
        private static IFogNetworkPathPipe ConvertPathPipeFeatureAndAddItToStorages(
            NetworkPathConstructionContext pathConstructionContext, IFeature pipeFeature)
        {
            IFogNetworkPathPipe convertedPipe = pathConstructionContext.PathConverter.CreatePipeEntry(pipeFeature);
            if (convertedPipe == null)
            {
                throw new Exception("Failed to convert the pipe for feature with OID=" + pipeFeature.OID);
            }

            if (string.IsNullOrEmpty(convertedPipe.FromManholeID))
            {
                throw new FogValidationException(Common.Properties.Resources.PIPE_MISSING_FROM_MANHOLE,
                    convertedPipe.ID);
            }

            if (string.IsNullOrEmpty(convertedPipe.ToManholeID))
            {
                throw new FogValidationException(Common.Properties.Resources.PIPE_MISSING_TO_MANHOLE, convertedPipe.ID);
            }

            // NodeGeometries is filled only by manhole conversion, so this is the check that
            // enforces manholes-before-pipes.
            if (!pathConstructionContext.NodeGeometries.ContainsKey(convertedPipe.FromManholeID) ||
                !pathConstructionContext.NodeGeometries.ContainsKey(convertedPipe.ToManholeID))
            {
                throw new FogValidationException(
                    Common.Properties.Resources.SELECTION_DOES_NOT_CONTAIN_ALL_MANHOLES_BELONGING_TO_SELECTED_PIPES);
            }

            pathConstructionContext.AddPipeObjectNameForStructureCheck(convertedPipe.ID, pipeFeature.OID);
            // The stored direction lets later steps tell a polyline drawn B to A apart from a
            // logical pipe that runs A to B.
            convertedPipe.IsPipeDigitizedAgainstLogicalDirection = IsPipeDigitizedAgainstLogicalDirection(pipeFeature,
                convertedPipe, pathConstructionContext.NodeGeometries);
            pathConstructionContext.AddConvertedPipe(convertedPipe);
            return convertedPipe;
        }

        /// <summary>
        /// Each end manhole's connection record gets this pipe's ID. A missing record means the end
        /// manhole is not in the selection, and the path cannot be connected.
        /// </summary>
        private static void RegisterConnectionsBetweenPipeAndFromToManholes(IFogNetworkPathPipe convertedPipe,
            IDictionary<string, FogNetworkManholeConnection> nodeConnections)
        {
            if (!nodeConnections.TryGetValue(convertedPipe.FromManholeID, out FogNetworkManholeConnection fromNodeConnection))
            {
                throw new NotConnectedPathException();
            }

            fromNodeConnection.ConnectedToPipe(convertedPipe.ID);

            if (!nodeConnections.TryGetValue(convertedPipe.ToManholeID, out FogNetworkManholeConnection toNodeConnection))
            {
                throw new NotConnectedPathException();
            }

            toNodeConnection.ConnectedToPipe(convertedPipe.ID);
        }

        /// <summary>
        /// True when the polyline's vertex order does not run from the From manhole's point to the
        /// To manhole's point. The cast requires pipe features to be polylines.
        /// </summary>
        private static bool IsPipeDigitizedAgainstLogicalDirection(IFeature pipeFeature,
            IFogNetworkPathPipe convertedPipe, IDictionary<string, IPoint> nodeGeometries)
        {
            return !GeometryUtils.IsPolylineDirectionFromTo((IPolyline)pipeFeature.ShapeCopy,
                nodeGeometries[convertedPipe.FromManholeID],
                nodeGeometries[convertedPipe.ToManholeID]);
        }

        /// <summary>
        /// Same query pattern as ConvertPathPipes, using the manhole ID field.
        /// </summary>
        private static void ConvertPathManholes(
            NetworkPathConstructionContext pathConstructionContext, IEnumerable<string> manholeIds)
        {
            IFogElement manholeElement = pathConstructionContext.ManholeElement;
            string commaSeparatedManholeIds = FOGCursor.CreateCommaSeparatedList(manholeIds, true);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                $"{manholeElement.Fields.IDField.ESRIName} IN ({commaSeparatedManholeIds})");
            using (var cursor =
                   FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureClass, queryFilter, recycling: true))
            {
                foreach (IFeature nodeFeature in cursor.Features)
                {
                    ConvertPathManholeFeatureAndAddItToStorages(pathConstructionContext, nodeFeature);
                }
            }
        }

        /// <summary>
        /// Reads the selected manholes, indexes each by OID and gives it an empty connection record
        /// keyed by ID, which pipes fill in later.
        /// </summary>
        private static void
            ConvertSelectedPathManholes(SelectionBasedNetworkPathConstructionContext pathConstructionContext)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(pathConstructionContext.ManholeElement.ESRIFeatureLayer,
                       null, true, options: CursorOptions.Selected))
            {
                foreach (IFeature nodeFeature in cursor.Features)
                {
                    IFogNetworkPathManhole convertedManhole =
                        ConvertPathManholeFeatureAndAddItToStorages(pathConstructionContext, nodeFeature);
                    // A duplicate ID never reaches these Add calls, because AddConvertedNode has
                    // already thrown a validation exception for it.
                    pathConstructionContext.ConvertedNodesByOid.Add(convertedManhole.OID, convertedManhole);
                    pathConstructionContext.NodeConnections.Add(convertedManhole.ID,
                        new FogNetworkManholeConnection(convertedManhole.ID));
                }
            }
        }

        /// <summary>
        /// The point is stored with the indexer, so it is set before the duplicate-ID check in
        /// AddConvertedNode runs.
        /// </summary>
        private static IFogNetworkPathManhole ConvertPathManholeFeatureAndAddItToStorages(
            NetworkPathConstructionContext pathConstructionContext, IFeature nodeFeature)
        {
            IFogNetworkPathManhole convertedManhole =
                pathConstructionContext.PathConverter.CreateManholeEntry(nodeFeature);
            if (convertedManhole == null)
            {
                throw new Exception("Failed to convert the node for feature with OID=" + nodeFeature.OID);
            }

            pathConstructionContext.NodeGeometries[convertedManhole.ID] = (IPoint)nodeFeature.ShapeCopy;
            pathConstructionContext.AddConvertedNode(convertedManhole);
            pathConstructionContext.AddManholeObjectNameForStructureCheck(convertedManhole.ID, nodeFeature.OID);
            return convertedManhole;
        }

        /// <summary>
        /// Attaches the collected structures to the converted manholes and pipes, matched by
        /// element ID; names with no converted element are ignored. The casts need the Structures
        /// collections to be List instances.
        /// </summary>
        private static void CollectAssociatedStructures(NetworkPathConstructionContext pathConstructionContext)
        {
            IFogNetworkPathConverter pathConverter = pathConstructionContext.PathConverter;
            IFogElement pipeElement = pathConstructionContext.PipeElement;
            foreach (var pair in CollectDependentStructures(pathConstructionContext.ManholeElement,
                         pathConstructionContext.ManholeObjectNames, pathConverter))
            {
                IFOGObjectName manholeName = pair.Key;
                IList<IFogNetworkPathStructure> structures = pair.Value;
                if (pathConstructionContext.TryGetConvertedNode(manholeName.ID, out IFogNetworkPathManhole node))
                {
                    ((List<IFogNetworkPathStructure>)node.Structures).AddRange(structures);
                }
            }

            foreach (var pair in CollectDependentStructures(pipeElement,
                         pathConstructionContext.PipeObjectNames, pathConverter))
            {
                IFOGObjectName pipeName = pair.Key;
                IList<IFogNetworkPathStructure> structures = pair.Value;
                if (pathConstructionContext.TryGetConvertedPipe(pipeName.ID, out IFogNetworkPathPipe pipe))
                {
                    ((List<IFogNetworkPathStructure>)pipe.Structures).AddRange(structures);
                }
            }
        }

        /// <summary>
        /// Walks the connection graph outward from startID. curManhole moves forward and appends
        /// elements; startManhole moves backward and prepends them. Each step uses up one pipe, so
        /// nothing is walked twice. The loop ends when both ends return null or when they meet. For
        /// chain A-P1-B-P2-C started at B, one side takes one of B's pipes and the other side takes
        /// the remaining one, giving A, B, C.
        /// </summary>
        private static NetworkPathPrototype ConstructNetworkPathFromAbstractMapSelection(
            SelectionBasedNetworkPathConstructionContext pathConstructionContext, string startID)
        {
            IDictionary<string, FogNetworkManholeConnection> nodeConnections = pathConstructionContext.NodeConnections;
            var networkPathPrototype = new NetworkPathPrototype();
            IFogNetworkPathManhole startManhole = pathConstructionContext.GetConvertedNode(startID);
            IFogNetworkPathManhole curManhole = startManhole;
            networkPathPrototype.Manholes.Add(curManhole);
            while (startManhole != null || curManhole != null)
            {
                // Both walkers start on the same manhole, so Count > 1 keeps the first pass from
                // stopping at once; after that, reaching the start manhole means a ring was
                // closed.
                if (curManhole != null && startManhole != null && curManhole.ID == startManhole.ID &&
                    networkPathPrototype.Manholes.Count > 1)
                {
                    break;
                }

                curManhole = GetNextNode(curManhole, pathConstructionContext, nodeConnections,
                    networkPathPrototype.Manholes, networkPathPrototype.Pipes, false);
                // The forward walk has reached the backward end, so the ring is closed; stopping
                // here avoids one more backward step.
                if (curManhole != null && startManhole != null && curManhole.ID == startManhole.ID)
                {
                    break;
                }

                startManhole = GetNextNode(startManhole, pathConstructionContext, nodeConnections,
                    networkPathPrototype.Manholes, networkPathPrototype.Pipes, true);
            }

            return networkPathPrototype;
        }

        /// <summary>
        /// Copies the walk result into the path. A manhole or pipe ID seen again is added as a
        /// converter copy; in ring A, B, C, A the last A is a copy.
        /// </summary>
        private static void AddPipesAndManholesToNetworkPath(IFogNetworkPathConverter pathConverter,
            IFogNetworkPath networkPath, NetworkPathPrototype networkPathPrototype)
        {
            var elementsAlreadyAddedToNetworkPath = new Dictionary<string, string>();
            foreach (IFogNetworkPathManhole m in networkPathPrototype.Manholes)
            {
                if (elementsAlreadyAddedToNetworkPath.ContainsKey(m.ID))
                {
                    networkPath.Manholes.Add(pathConverter.CreateManholeEntryCopy(m));
                }
                else
                {
                    networkPath.Manholes.Add(m);
                    elementsAlreadyAddedToNetworkPath[m.ID] = m.ID;
                }
            }

            elementsAlreadyAddedToNetworkPath.Clear();
            foreach (IFogNetworkPathPipe p in networkPathPrototype.Pipes)
            {
                if (elementsAlreadyAddedToNetworkPath.ContainsKey(p.ID))
                {
                    networkPath.Pipes.Add(pathConverter.CreatePipeEntryCopy(p));
                }
                else
                {
                    networkPath.Pipes.Add(p);
                    elementsAlreadyAddedToNetworkPath[p.ID] = p.ID;
                }
            }
        }

        #region Terminology

        /// <summary>
        ///  structures associated to elementStructuresAssociatedTo
        /// </summary>
        /// <param name="elementStructuresAssociatedTo">structures for this element are collected</param>
        /// <param name="namesStructuresAreAssociatedTo">structures are collected by input ObjectName(entity with this name must belong to elementStructuresAssociatedTo)</param>
        /// <param name="pathConverter">path converter structures are converted to</param>
        /// <returns></returns>
        private static Dictionary<IFOGObjectName, IList<IFogNetworkPathStructure>>
            CollectDependentStructures(IFogElement elementStructuresAssociatedTo,
                IFogGroupObjectNamesList namesStructuresAreAssociatedTo, IFogNetworkPathConverter pathConverter)
        {
            if (elementStructuresAssociatedTo == null)
            {
                throw new ArgumentNullException(nameof(elementStructuresAssociatedTo));
            }

            // Keyed by the input element names; each value gathers structures from every
            // qualifying associated group.
            var structuresAssociatedToInputNames = new Dictionary<IFOGObjectName, IList<IFogNetworkPathStructure>>();

            foreach (IAssociatedGroupDescription associatedGroupDescription in elementStructuresAssociatedTo
                         .FogObjectGroup.AssociatedGroupDescriptions.Values)
            {
                string groupName = associatedGroupDescription.GroupName;
                var associationType = associatedGroupDescription.AssociatedType;
                IFogElement structureElement = elementStructuresAssociatedTo.Structure[groupName];

                // Only child associations to structure-class groups count; the Pipe and Manhole
                // groups themselves are left out.
                if (groupName == "Pipe" || groupName == "Manhole" ||
                    associationType != fogGroupAssociationType.CHILD ||
                    structureElement.ClassType != ObjectClassType.Structure)
                {
                    continue;
                }

                // Returns structure names grouped by input name, plus a flat list of all of them
                // for a single query.
                IDictionary<IFOGObjectName, IFogGroupObjectNamesList> structuresAssociatedByNames =
                    elementStructuresAssociatedTo.FogObjectGroup.GetAssociatedNamesByInput(
                        namesStructuresAreAssociatedTo,
                        groupName, out IFogGroupObjectNamesList unsortedStructures);
                // With no associated structures in this group, the feature query is skipped.
                if (unsortedStructures.Count <= 0)
                {
                    continue;
                }

                // One query per group converts every structure at once; the results are then
                // handed out by OID.
                Dictionary<int, IFogNetworkPathStructure> convertedStructures =
                    ConvertStructuresByNames(unsortedStructures, structureElement, pathConverter);
                foreach (var structuresAssociatedToName in structuresAssociatedByNames)
                {
                    if (!structuresAssociatedToInputNames.TryGetValue(structuresAssociatedToName.Key,
                            out IList<IFogNetworkPathStructure> structures))
                    {
                        // The chained assignment creates the list once per input name, so later
                        // groups add to the same list.
                        structures =
                            structuresAssociatedToInputNames[structuresAssociatedToName.Key] =
                                new List<IFogNetworkPathStructure>();
                    }

                    foreach (IFOGObjectName name in structuresAssociatedToName.Value)
                    {
                        // A name whose feature the query did not return is dropped without an
                        // error.
                        if (convertedStructures.TryGetValue(name.OID, out IFogNetworkPathStructure convertedStructure))
                        {
                            structures.Add(convertedStructure);
                        }
                    }
                }
            }

            return structuresAssociatedToInputNames;
        }

        /// <summary>
        /// Runs a single query built from the names' where clause and converts each returned
        /// feature, keyed by OID.
        /// </summary>
        private static Dictionary<int, IFogNetworkPathStructure> ConvertStructuresByNames(
            IFogGroupObjectNamesList unsortedStructures, IFogElement structureElement,
            IFogNetworkPathConverter pathConverter)
        {
            var structuresByOid = new Dictionary<int, IFogNetworkPathStructure>();
            string whereClause = unsortedStructures.MakeWhereClauseForObjectNames();
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            using (var cursor = FOGCursor.MakeSearchCursor(structureElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (IFeature structureFeature in cursor.Features)
                {
                    structuresByOid[structureFeature.OID] =
                        pathConverter.CreateStructureEntry(structureFeature, structureElement);
                }
            }

            return structuresByOid;
        }

        #endregion

        /// <summary>
        /// Any exception is caught and shown as an error message, so callers never see it thrown.
        /// </summary>
        public void DuplicateManholes(IFogNetworkPath pathSelection)
        {
            try
            {
                var manholeDuplicator = new FogManholeDuplicator
                {
                    Structure = Structure
                };
                manholeDuplicator.DuplicateManholes(pathSelection);
            }
            catch (Exception exception)
            {
                m_appContext.ShowErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Needs ManholeConstructor to have been set by a subclass.
        /// </summary>
        public int CreateSeparateManhole(INewManholeSource manholeSource)
        {
            return ManholeConstructor.CreateSeparateManhole(manholeSource);
        }

        /// <summary>
        /// Wraps the bare point in a new-manhole source so it fits the constructor's input type.
        /// </summary>
        public int CreateManholeUnsafe(IPoint point)
        {
            var manholeSource = new FogNewManholeSource
            {
                ManholeToCreate = new NewManholeToCreate(point)
            };
            return ManholeConstructor.CreateManholeUnsafe(manholeSource);
        }

        /// <summary>
        /// Takes the focus map's spatial reference on every call, so pipes are built in the current
        /// map's reference.
        /// </summary>
        public bool CreatePipeNetwork(INewNetworkPathSource pathSource)
        {
            PipeNetworkConstructor.MapSpatialReference = m_appContext.FocusMap.SpatialReference;
            return PipeNetworkConstructor.CreatePipeNetwork(pathSource);
        }

        public void CreatePipeNetworkForTest(INewNetworkPathSource networkPathSource,
            Action<INewNetworkPathParameters> modifyParameters)
        {
            PipeNetworkConstructor.MapSpatialReference = m_appContext.FocusMap.SpatialReference;
            PipeNetworkConstructor.CreatePipeNetworkForTest(networkPathSource, modifyParameters);
        }

        public void CreatePipeNetworkForTest(IList<IManholeToCreate> manholes, IList<IPolyline> pipes,
            Action<INewNetworkPathParameters> modifyParameters)
        {
            PipeNetworkConstructor.MapSpatialReference = m_appContext.FocusMap.SpatialReference;
            PipeNetworkConstructor.CreatePipeNetworkForTest(new FogNewNetworkPathSource { Manholes = manholes, PipeGeometries = pipes }, modifyParameters);
        }

        /// <summary>
        /// Uses the virtual factory below, so subclasses can supply a different splitter.
        /// </summary>
        public void SplitPipeByManhole(int splitPipeOid, int splittingManholeOid)
        {
            FogPipeByManholeSplitter pipeByManholeSplitter = CreatePipeByManholeSplitter();
            pipeByManholeSplitter.Perform(splitPipeOid, splittingManholeOid);
        }

        protected virtual FogPipeByManholeSplitter CreatePipeByManholeSplitter()
        {
            return new FogPipeByManholeSplitter(CurrentProject);
        }

        public double CalculateSlopeInFormattedUnits(double fromLevel, double toLevel, double length)
        {
            return SlopeCalculator.CalculateSlopeInFormattedUnits(fromLevel, toLevel, length);
        }

        #endregion

        #region Error checking

        protected IFogOldStyleValidations m_errorCheckingItems;

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing this property. The getter builds the
        /// validations on first access through the abstract initializer and caches them; the access
        /// is not synchronized.
        /// </summary>
        [XmlIgnore]
        public IFogOldStyleValidations ErrorCheckingItems
        {
            get
            {
                if (m_errorCheckingItems == null)
                {
                    m_errorCheckingItems = InitializeOldStyleErrorChecking();
                }

                return m_errorCheckingItems;
            }
        }

        /// <summary>
        /// Key strings that subclasses can use for their old-style validation checks; none of them
        /// is read in this class.
        /// </summary>
        protected const string PIPES_WITH_NO_VALUE = "PipesWithNoValue";

        protected const string PIPES_WITH_NO_DIMENSION = "PipesWithNoDimension";

        protected const string PIPES_MISSING_MANHOLES = "PipesMissingManholes";

        protected const string RISING_FLOW = "RisingFlow";

        protected const string MANHOLES_MISSING_PIPES = "ManholesMissingPipes";

        protected const string SUBNETWORKS = "Subnetworks";

        protected const string PIPES_OVERLAPPING = "PipesOverlapping";

        /// <summary>
        /// ID, which show, that IDs for each element, that are not equal, if there is A1, this mean A2
        /// </summary>
        public const string NOT_UNIQUE_LOCAL_ID = "NotUniqueLocalID";

        /// <summary>
        /// Name of the group layer for temporary layers; defaults to "Temporary layers".
        /// </summary>
        public string TemporaryGroupLayer { get; protected set; }

        /// <summary>
        /// Shows the validator settings as a modal dialog owned by the application window and
        /// disposes of it once it closes.
        /// </summary>
        public void PerformErrorChecking()
        {
            using (var validatorSettingsDialog = new FogValidatorSettingsDialog(CurrentProject.Structure))
            {
                validatorSettingsDialog.ShowDialog(m_appContext.ApplicationWnd);
            }
        }

        protected abstract IFogOldStyleValidations InitializeOldStyleErrorChecking();

        public abstract void ShowNetworkStatistics();

        /// <summary>
        /// The base version removes nothing and always reports success; subclasses override it to
        /// act on the layer.
        /// </summary>
        public virtual bool DeleteInfoTemporaryLayer(string name, IGeoFeatureLayer featureLayer)
        {
            return true;
        }

        #endregion
        
        #region NetworkSynchronization

        #region Constants

        /// <summary>
        /// The top and bottom level and status field names get defaults in the constructor;
        /// subclasses can change them.
        /// </summary>
        public string ModelTopLevelFieldName { get; protected set; }

        public string ModelTopStatusFieldName { get; protected set; }

        public string ModelBottomLevelFieldName { get; protected set; }

        public string ModelBottomStatusFieldName { get; protected set; }


        public string ModelRoughnessFieldName { get; protected set; }

        public string ModelPipeStructureTypeFieldName { get; protected set; }

        #endregion

        /// <summary>
        /// Empty hooks; subclasses override them to react to deleted or moved network objects.
        /// </summary>
        public virtual void OnNetworkObjectsDeleted(
            IDictionary<string, IEnumerable<string>> list)
        {
        }

        public virtual void OnNetworkObjectsMoved(
            IDictionary<string, IEnumerable<string>> list)
        {
        }

        #endregion

        /// <summary>
        /// Holds the walk result in path order before repeated elements are swapped for copies.
        /// </summary>
        private class NetworkPathPrototype
        {
            public NetworkPathPrototype()
            {
                Manholes = new List<IFogNetworkPathManhole>();
                Pipes = new List<IFogNetworkPathPipe>();
            }

            public List<IFogNetworkPathManhole> Manholes { get; private set; }

            public List<IFogNetworkPathPipe> Pipes { get; private set; }
        }

        /// <summary>
        /// Per-call working state, keyed by element ID. Manholes must be added before the pipes
        /// that reference them.
        /// </summary>
        private class NetworkPathConstructionContext
        {
            #region Constructors

            public NetworkPathConstructionContext(IFogNetworkPathConverter pathConverter, IFogProject currentProject)
            {
                NodeGeometries = new Dictionary<string, IPoint>();
                PipeObjectNames = new FogGroupObjectNamesList();
                ManholeObjectNames = new FogGroupObjectNamesList();
                ConvertedPipes = new Dictionary<string, IFogNetworkPathPipe>();
                ConvertedNodes = new Dictionary<string, IFogNetworkPathManhole>();
                // Looks up the project structure's elements by the group names "Pipe" and
                // "Manhole".
                PipeElement = currentProject.Structure["Pipe"];
                ManholeElement = currentProject.Structure["Manhole"];
                PathConverter = pathConverter ?? new FogBaseNetworkPathConverter(PipeElement, ManholeElement);
            }

            #endregion

            #region Properties

            public IFogNetworkPathConverter PathConverter { get; private set; }

            public IFogElement PipeElement { get; private set; }

            public IFogElement ManholeElement { get; private set; }

            public IDictionary<string, IPoint> NodeGeometries { get; private set; }

            public IFogGroupObjectNamesList ManholeObjectNames { get; private set; }

            public IFogGroupObjectNamesList PipeObjectNames { get; private set; }

            private IDictionary<string, IFogNetworkPathManhole> ConvertedNodes { get; set; }

            private IDictionary<string, IFogNetworkPathPipe> ConvertedPipes { get; set; }

            #endregion

            #region Methods

            public void AddManholeObjectNameForStructureCheck(string id, int oid)
            {
                ManholeObjectNames.Add(ManholeElement.FogObjectGroup.CreateObjectName(id, oid));
            }

            public void AddPipeObjectNameForStructureCheck(string id, int oid)
            {
                PipeObjectNames.Add(PipeElement.FogObjectGroup.CreateObjectName(id, oid));
            }

            /// <summary>
            /// Returns the first key in the dictionary's enumeration order, which Dictionary does
            /// not guarantee, or an empty string when there are no nodes.
            /// </summary>
            public string GetAnyCovertedNodeId()
            {
                foreach (string id in ConvertedNodes.Keys)
                {
                    return id;
                }

                return string.Empty;
            }

            /// <summary>
            /// A repeated ID throws a validation exception that carries the offending ID.
            /// </summary>
            public void AddConvertedNode(IFogNetworkPathManhole node)
            {
                if (ConvertedNodes.ContainsKey(node.ID))
                {
                    throw new FogValidationException(Common.Properties.Resources
                        .MANHOLE_WITH_EXISTING_NAME_IS_ADDED_TO_PROFILE_TEMPLATE, node.ID);
                }

                ConvertedNodes.Add(node.ID, node);
            }

            public void AddConvertedPipe(IFogNetworkPathPipe pipe)
            {
                if (ConvertedPipes.ContainsKey(pipe.ID))
                {
                    throw new FogValidationException(Common.Properties.Resources
                        .MANHOLE_WITH_EXISTING_NAME_IS_ADDED_TO_PROFILE_TEMPLATE, pipe.ID);
                }

                ConvertedPipes.Add(pipe.ID, pipe);
            }

            public bool TryGetConvertedPipe(string id, out IFogNetworkPathPipe pipe)
            {
                return ConvertedPipes.TryGetValue(id, out pipe);
            }

            public bool TryGetConvertedNode(string id, out IFogNetworkPathManhole node)
            {
                return ConvertedNodes.TryGetValue(id, out node);
            }

            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for an unknown ID.
            /// </summary>
            public IFogNetworkPathManhole GetConvertedNode(string id)
            {
                return ConvertedNodes[id];
            }

            public IFogNetworkPathPipe GetConvertedPipe(string id)
            {
                return ConvertedPipes[id];
            }

            /// <summary>
            /// True only when nothing at all was converted.
            /// </summary>
            public bool NotEnoughElementsForPathConstruction()
            {
                return ConvertedNodes.Count == 0 && ConvertedPipes.Count == 0;
            }

            /// <summary>
            /// True when either kind is empty. After the check above passes, this catches
            /// selections of one kind only, such as 3 manholes and 0 pipes.
            /// </summary>
            public bool NotConnectedElementsDiscoveredDuringPathConstruction()
            {
                return ConvertedNodes.Count == 0 || ConvertedPipes.Count == 0;
            }

            #endregion
        }
        /// <summary>
        /// Adds OID-keyed maps, used to compare with the routing selection, and per-manhole
        /// connection records, used by the walk.
        /// </summary>
        private class SelectionBasedNetworkPathConstructionContext : NetworkPathConstructionContext
        {
            #region Constructors

            public SelectionBasedNetworkPathConstructionContext(IFogNetworkPathConverter pathConverter,
                IFogProject currentProject) : base(pathConverter, currentProject)
            {
                NodeConnections = new Dictionary<string, FogNetworkManholeConnection>();
                ConvertedPipesByOid = new Dictionary<int, IFogNetworkPathPipe>();
                ConvertedNodesByOid = new Dictionary<int, IFogNetworkPathManhole>();
            }

            #endregion

            #region Properties

            public IDictionary<int, IFogNetworkPathManhole> ConvertedNodesByOid { get; private set; }

            public IDictionary<int, IFogNetworkPathPipe> ConvertedPipesByOid { get; private set; }

            public IDictionary<string, FogNetworkManholeConnection> NodeConnections { get; private set; }

            #endregion

            #region Methods

            public bool ArePipeAndManholeLayersAvailable()
            {
                return ManholeElement.ESRIFeatureLayer != null && PipeElement.ESRIFeatureLayer != null;
            }

            #endregion
        }


        /// <summary>
        /// Side effect: when the stored routing selection cannot be reused, it is cleared, so stale
        /// OIDs cannot affect later calls.
        /// </summary>
        private bool IsSelectionGeneratedByRoutingTool(
            SelectionBasedNetworkPathConstructionContext pathConstructionContext)
        {
            if (CurrentProject == null || Structure.ObjectGroupFactory == null)
            {
                return false;
            }

            IDictionary<int, IFogNetworkPathManhole> convertedNodes = pathConstructionContext.ConvertedNodesByOid;
            IDictionary<int, IFogNetworkPathPipe> convertedPipes = pathConstructionContext.ConvertedPipesByOid;

            IFogRoutingSelectionOids routingSelection = CurrentProject.Structure.ObjectGroupFactory.RoutingSelection;
            bool canReconstructOldSelection = CanReconstructOldSelection(routingSelection, convertedNodes, convertedPipes);

            if (!canReconstructOldSelection)
            {
                routingSelection.Clear();
            }

            return canReconstructOldSelection;
        }

        /// <summary>
        /// Reuse is allowed only when the stored selection is non-empty, its counts match the
        /// converted counts, every stored OID was converted, and its first manhole is among them.
        /// If the routing tool stored 4 manholes and 3 pipes and the user then deselected a pipe,
        /// the counts become 4 and 2, so the result is false.
        /// </summary>
        private static bool CanReconstructOldSelection(IFogRoutingSelectionOids routingSelection,
            IDictionary<int, IFogNetworkPathManhole> convertedNodes, IDictionary<int, IFogNetworkPathPipe> convertedPipes)
        {
            if (routingSelection.IsEmpty)
            {
                return false;
            }

            if (convertedNodes == null || convertedPipes == null ||
                routingSelection.SelectedManholeOids.Length != convertedNodes.Count ||
                routingSelection.SelectedPipeOids.Length != convertedPipes.Count)
            {
                return false;
            }

            if (Array.Exists(routingSelection.SelectedManholeOids, selectedOidByRouting => !convertedNodes.ContainsKey(selectedOidByRouting)))
            {
                return false;
            }

            if (Array.Exists(routingSelection.SelectedPipeOids, selectedOidByRouting => !convertedPipes.ContainsKey(selectedOidByRouting)))
            {
                return false;
            }

            return convertedNodes.ContainsKey(routingSelection.FirstSelectedManholeOid);
        }

        /// <summary>
        /// Takes one step of the walk. It takes the next pipe from the node's connection record and
        /// orients it to leave the node (forward) or enter it (toStart). It inserts the pipe at the
        /// end or the front, removes it from the opposite manhole's record so the walk cannot come
        /// back over it, and adds the opposite manhole. It returns that manhole, or null when no
        /// converted pipe is found.
        /// </summary>
        private static IFogNetworkPathManhole GetNextNode(IFogNetworkPathManhole node,
            NetworkPathConstructionContext pathConstructionContext,
            IDictionary<string, FogNetworkManholeConnection> nodeConnections, IList<IFogNetworkPathManhole> resultNodes,
            IList<IFogNetworkPathPipe> resultPipes, bool toStart)
        {
            if (node != null)
            {
                string pipeID = nodeConnections[node.ID].TakeNextConnectedPipeID();
                if (pathConstructionContext.TryGetConvertedPipe(pipeID, out IFogNetworkPathPipe pipe) && pipe != null)
                {
                    string oppositeSideNodeID;
                    if (toStart)
                    {
                        if (pipe.ToManholeID != node.ID)
                        {
                            pipe.InvertOrientation();
                        }

                        resultPipes.Insert(0, pipe);
                        oppositeSideNodeID = pipe.FromManholeID;
                    }
                    else
                    {
                        if (pipe.FromManholeID != node.ID)
                        {
                            pipe.InvertOrientation();
                        }

                        resultPipes.Insert(resultPipes.Count, pipe);
                        oppositeSideNodeID = pipe.ToManholeID;
                    }

                    if (oppositeSideNodeID == node.ID)
                    {
                        oppositeSideNodeID = node.ID;
                    }
                    // The opposite manhole always has a record, because
                    // RegisterConnectionsBetweenPipeAndFromToManholes required both end records to
                    // exist.
                    nodeConnections[oppositeSideNodeID].RemoveConnectedPipeID(pipeID);

                    // The out argument overwrites node; if the lookup fails it becomes null, which
                    // also ends this side of the walk.
                    if (pathConstructionContext.TryGetConvertedNode(oppositeSideNodeID, out node) && node != null)
                    {
                        resultNodes.Insert(toStart ? 0 : resultNodes.Count, node);
                    }
                }
                else
                {
                    //illogical selection, it could not occur
                    node = null;
                }
            }

            return node;
        }

        #region Structure Spatial Operations

        /// <summary>
        /// Command run at the end of CreateMissingManholes when the user asks for the snapping
        /// tool.
        /// </summary>
        protected abstract string SnappingPipeToManholeCommand { get; }

        /// <summary>
        /// The progress dialog is parented to the project owner window. The finally block refreshes
        /// the pipe layer even when snapping throws; the exception still propagates.
        /// </summary>
        public void SnapPipesToManholes()
        {
            var pipesToManholeSnapper = new PipeToManholesSnapper
            {
                Structure = CurrentProject.Structure,
                ParentWindow = m_appContext.ApplicationWnd
            };
            try
            {
                using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(CurrentProject.OwnerHWnd.Handle.ToInt32()))
                {
                    pipesToManholeSnapper.Progressor = progressBar;
                    pipesToManholeSnapper.Snap();
                }

                if (!string.IsNullOrEmpty(pipesToManholeSnapper.Message))
                {
                    m_appContext.ShowInfoMessage(pipesToManholeSnapper.Message);
                }
            }
            finally
            {
                IFeatureLayer pipeLayer = Structure["Pipe"].ESRIFeatureLayer;
                var focusMap = m_appContext.DefaultMapContext;
                focusMap.Refresh((ILayer)pipeLayer, true);
            }
        }

        #endregion

        #region Missing Manholes

        /// <summary>
        /// Rejects an empty pipe layer and then asks for parameters; cancelling returns with no
        /// change. It then runs the constructor under a progress dialog, refreshes the pipes and
        /// shows a report. From the report the user can select unsnapped pipes and start the
        /// snapping command.
        /// </summary>
        public void CreateMissingManholes()
        {
            IFogElement pipeElement = Structure["Pipe"];
            if (pipeElement.IsEmpty)
            {
                throw new NotApplicableDataException(Common.Properties.Resources.NO_PIPE_IN_NETWORK);
            }

            var missingManholesConstructor = new FogMissingManholesConstructor
            {
                CurrentProject = CurrentProject,
                ManholeConstructor = ManholeConstructor
            };

            // Records whether any pipe is selected, for use by the parameters dialog.
            var parameters = new CreateMissingManholeParameters
            {
                PipeSelectionExists = pipeElement.IsExistSelection
            };

            using (var parametersDialog = new CreateMissingManholeParametersDialog
                   {
                       Parameters = parameters
                   })
            {
                if (parametersDialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return;
                }
            }

            // This is the same parameters object that was given to the dialog above.
            missingManholesConstructor.Parameters = parameters;

            MissingManholesNetworkRepairing networkRepairing;
            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                missingManholesConstructor.ProgressBar = progressBar;
                networkRepairing = missingManholesConstructor.CreateMissingManholes();
                IFeatureLayer pipeLayer = pipeElement.ESRIFeatureLayer;
                m_appContext.DefaultMapContext.Refresh((ILayer)pipeLayer, true);
            }

            using (var reportDialog = new CreateMissingManholesReportDialog
                   {
                       NetworkReparing = networkRepairing
                   })
            {
                if (reportDialog.ShowDialog(m_appContext.ApplicationWnd) == DialogResult.OK)
                {
                    if (reportDialog.SelectUnsnappedPipes && pipeElement.ESRIFeatureLayer != null)
                    {
                        // Deferred LINQ query, evaluated when SelectFeatures enumerates it; it
                        // yields the pipes that were not snapped exactly to a manhole.
                        IEnumerable<int> unsnappedPipeOids =
                            from pipeMissingManholes in networkRepairing.PipesMissingManholesByOid.Values
                            where !pipeMissingManholes.IsExactManholeSnapping
                            select pipeMissingManholes.OID;
                        IFeatureLayer pipeLayer = pipeElement.ESRIFeatureLayer;
                        CartoUtils.SelectFeatures(pipeLayer, unsnappedPipeOids, false);
                        m_appContext.GetMapContext(m_appContext.FocusMap).Refresh((ILayer)pipeLayer, true);
                    }

                    if (reportDialog.RunSnappingTool)
                    {
                        // Runs the subclass's snapping command, after the report dialog has been
                        // closed with OK.
                        m_appContext.ExecuteCommand(SnappingPipeToManholeCommand);
                    }
                }
            }
        }

        #endregion
    }
}
