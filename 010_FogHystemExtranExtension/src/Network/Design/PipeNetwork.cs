/*
 * Holds a pipe network that is being sketched: lists of submitted manholes and pipes, plus a
 * floating manhole and pipe that follow the pointer. A caller moves the floating point with
 * MoveFloatingPoint, commits it as a bend or as a manhole, and can step back with
 * RallbackLastPoint. Each manhole submitted after the first moves the floating pipe into NewPipes
 * and starts a new one at that spot. Stored points are projected into the manhole or pipe spatial
 * reference; drawing projects copies into the map reference. MapContext must be set before any
 * move, submit or draw.
 */
namespace Fog.HystemExtran.Extension.Network.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Extension.Network;
    using FOG.Interfaces;

    internal class PipeNetwork : IDisposable
    {
        #region Fields

        /// <summary>
        /// These are the target references for stored coordinates. Every point that passes through
        /// GetManholeCompatiblePoint or GetPipeCompatiblePoint is projected into one of them.
        /// </summary>
        private readonly ISpatialReference m_pipeSpatialReference;
        private readonly ISpatialReference m_manholeSpatialReference;

        #endregion

        #region Constructor

        public PipeNetwork(ISpatialReference pipeSpatialReference, ISpatialReference manholeSpatialReference)
        {
            m_pipeSpatialReference = pipeSpatialReference;
            m_manholeSpatialReference = manholeSpatialReference;

            NewManholes = new List<IManholeToCreate>();
            NewPipes = new List<IPipeToCreateEdit>();

            // When DrawPipes is false, DrawNetwork skips every pipe but still draws manholes.
            DrawPipes = true;
        }

        #endregion

        #region Properties

        private IList<IManholeToCreate> NewManholes { get; set; }

        private IList<IPipeToCreateEdit> NewPipes { get; set; }

        /// <summary>
        /// The constructor does not set MapContext. MapSpatialReference reads it, so moving,
        /// submitting or drawing while it is null throws NullReferenceException.
        /// </summary>
        internal global::Fog.Extension.Network.Design.IWeakMapCooperationContext MapContext { get; set; }

        public ISpatialReference MapSpatialReference => MapContext.MapSpatialReference;

        /// <summary>
        ///     Pipe that is continually changes while being constructed. Depends on moved point position
        /// </summary>
        public IPipeToCreateEdit FloatingPipe { get; set; }

        /// <summary>
        ///     Manhole at the end of network that is continually updates it's position. Depends on moved point position
        /// </summary>
        public INewManholeToCreate FloatingManhole { get; set; }

        public bool DrawPipes { get; set; }

        #endregion

        #region Public members

        /// <summary>
        ///     Returns a list of manholes, that will be created if will need now
        /// </summary>
        public IList<IManholeToCreate> GetResultantManholes()
        {
            // This returns the live list, not a copy, so changes made by the caller change the
            // network.
            return NewManholes;
        }

        public IEnumerable<IPipeToCreate> GetResultantPipes()
        {
            // The cast is lazy: NewPipes is read as the result is enumerated, not when this method
            // is called.
            return NewPipes.Cast<IPipeToCreate>();
        }

        /// <summary>
        ///     Moves floating point to a new position
        /// </summary>
        /// <param name="mapPoint">New position of a floating point</param>
        public void MoveFloatingPoint(IPoint mapPoint)
        {
            // If there is no floating manhole, no floating pipe, or a pipe with no segments, only
            // the floating manhole is placed. Otherwise the manhole moves and the pipe's last
            // point is replaced, so the pointer drags the end of the current segment.
            if (FloatingManhole == null || FloatingPipe == null || FloatingPipe.SegmentsCount == 0)
            {
                InitializeFloatingManhole(mapPoint);
                return;
            }

            // Two separate points are made because manholes and pipes keep their own spatial
            // references.
            var manholePoint = GetManholeCompatiblePoint(mapPoint);
            var pipePoint = GetPipeCompatiblePoint(mapPoint);

            FloatingManhole.Location = manholePoint;
            FloatingPipe.ChangeLastPoint(pipePoint);
        }

        private void AddLineForFloatingPipe(IPoint fromPoint, IPoint toPoint)
        {
            var line = GeometryUtils.CreateLine(fromPoint, toPoint);

            // This needs FloatingPipe to be non-null. Every caller either creates the pipe first
            // or has already validated it.
            FloatingPipe.AddSegment(line);
        }

        /// <summary>
        ///     Adds intermediate point to floating pipe
        /// </summary>
        public void SubmitFloatingPointAsIntermediateForFloatingPipe()
        {
            // A bend needs a previous manhole; with zero manholes there is nothing to bend from.
            if (NotStarted)
            {
                throw new InvalidOperationException(FOG.Common.Properties.Resources.CANT_START_NETWORK_WITH_INTERMEDIATE_POINT);
            }

            ValidateFloatingConstructionForUsage();

            var currentPoint = GeometryUtils.CreateCopy(FloatingManhole.Location);

            currentPoint = GetPipeCompatiblePoint(currentPoint);

            // A zero-length segment from the current point to itself is appended. Later
            // MoveFloatingPoint calls replace only its end, so the previous segment's end stays
            // fixed as a bend.
            AddLineForFloatingPipe(currentPoint, currentPoint);
        }

        public bool CanSubmitAsManholeIfLastEqualPointIs(int lastSnappedManholeIndex)
        {
            // Returns false only when the snapped manhole is the last one submitted and the
            // floating pipe has fewer than two segments. For example, with manholes [A,B],
            // snapping to index 1 with a one-segment pipe gives false, because the pipe would lead
            // back to B with no bend. With two segments it gives true. In the false case
            // FloatingPipe must be non-null.
            if (lastSnappedManholeIndex >= 0 && lastSnappedManholeIndex == ManholeCount - 1)
                // last point is the last one is mannholes
            {
                if (FloatingPipe.SegmentsCount < 2) // pipe have nothing except the last point of last manhole
                {
                    // so operation is impossible
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///     Submits point as the end manhole for a current pipe (and starts a new pipe if any point is registered already)
        /// </summary>
        public void SubmitFloatingPointAsManhole(int snappedManholeIndex)
        {
            // Started is read before anything changes. With zero manholes it is false, so the
            // first manhole submitted adds no pipe.
            var needToCreateFloatingPipe = Started;

            ValidateFloatingManholeForUsage();

            if (needToCreateFloatingPipe)
            {
                // Pipe already has points, so validate the construction
                ValidateFloatingPipeForUsage();
            }

            IManholeToCreate manhole = FloatingManhole;

            // A snapped index stores a reference to the existing manhole at that index, not a new
            // manhole. The location is still taken from the floating manhole.
            if (snappedManholeIndex >= 0)
            {
                manhole = new ManholeToCreateReference(FloatingManhole.Location) {CollectionIndex = snappedManholeIndex};
            }

            NewManholes.Add(manhole);
            if (needToCreateFloatingPipe)
            {
                NewPipes.Add(FloatingPipe);
            }

            // Starts a fresh floating manhole and pipe at the submitted location. The pipe just
            // added to NewPipes is no longer the floating one.
            InitializeFloatingPoint(FloatingManhole.Location);
        }

        public void SubmitStartManhole(IManholeToCreate manhole)
        {
            // This is allowed only as the very first manhole; any later call throws.
            if (NewManholes.Count > 0)
            {
                throw new InvalidOperationException("Manholes collection is already not empty");
            }

            NewManholes.Add(manhole);
            InitializeFloatingPoint(manhole.Location);
        }

        /// <summary>
        ///     Initializes pipe and manhole that will be constructed when next time user begins dragging
        /// </summary>
        /// <param name="mapPoint">Initial position of the manhole</param>
        private void InitializeFloatingPoint(IPoint mapPoint)
        {
            InitializeFloatingManhole(mapPoint);
            InitializeFloatingPipe(mapPoint);
        }

        private void InitializeFloatingPipe(IPoint mapPoint)
        {
            var pipePoint = GetPipeCompatiblePoint(mapPoint);
            FloatingPipe = new PipeToCreate();
            var copy = GeometryUtils.CreateCopy(pipePoint);
            // The first segment runs from a copy of the point to the point itself, so it starts
            // with zero length and MoveFloatingPoint stretches it.
            AddLineForFloatingPipe(copy, pipePoint);
        }

        private void InitializeFloatingManhole(IPoint mapPoint)
        {
            var manholePoint = GetManholeCompatiblePoint(mapPoint);
            FloatingManhole = new NewManholeToCreate(manholePoint);
        }

        /// <summary>
        ///     Checks, if enough data is set to submit floating point construction for usage elsewhere
        /// </summary>
        private void ValidateFloatingManholeForUsage()
        {
            if (FloatingManhole == null || FloatingManhole.Location == null)
            {
                throw new InvalidOperationException("Floating manhole is invalid");
            }
        }

        /// <summary>
        ///     Checks, if enough data is set to submit floating point construction for usage elsewhere
        /// </summary>
        private void ValidateFloatingPipeForUsage()
        {
            if (FloatingPipe == null || FloatingPipe.SegmentsCount == 0)
            {
                throw new InvalidOperationException("Floating pipe is invalid");
            }
        }

        private void ValidateFloatingConstructionForUsage()
        {
            ValidateFloatingManholeForUsage();
            ValidateFloatingPipeForUsage();
        }

        /// <summary>
        ///     Removes last point of the constructing line. If no points exists, then last manhole is removed and pipe, if exists
        ///     is constructed from existing points and returned to be changed.
        /// </summary>
        public void RallbackLastPoint()
        {
            // If the floating pipe has at most one segment, the last committed pipe (if any)
            // becomes the floating pipe again and the last manhole is removed. For example, with
            // manholes [A,B], pipes [P], and one segment at B, the result is FloatingPipe P, the
            // manhole at P's end, pipes [] and manholes [A]. Otherwise only the last segment is
            // dropped.
            if(FloatingPipe == null || FloatingPipe.SegmentsCount <= 1)
            {
                // Cancel has problem if FloatingPipe is not initialized yet
                if(PipeCount > 0)
                {
                    var pipe = GetPipeEdit(PipeCount - 1);
                    // This line needs a non-null FloatingManhole.
                    FloatingManhole.Location = pipe.GetLastPointCopy();
                    FloatingPipe = pipe;
                    NewPipes.RemoveAt(PipeCount - 1);
                }
                else
                {
                    // With no committed pipe, the floating pipe is dropped. A following
                    // MoveFloatingPoint then places only a manhole.
                    FloatingPipe = null;
                }

                if (ManholeCount > 0)
                {
                    NewManholes.RemoveAt(ManholeCount - 1);
                }
            }
            else
            {
                FloatingPipe.RemoveLast();
                FloatingManhole.Location = FloatingPipe.GetLastPointCopy();
            }
        }

        public int FindExistingManholeIndexForSnapping(IPoint mapPoint, double snappingTolerance)
        {
            var testPoint = GeometryUtils.CreateCopy(mapPoint);

            // The point is copied and calibrated in the manhole reference. A circle of radius
            // snappingTolerance is built around it and projected into that reference. The lowest
            // index whose manhole lies inside the circle is returned, or -1 if none does.
            GeometryUtils.Calibrate(testPoint, m_manholeSpatialReference);

            var bigManhole = GeometryUtils.CreateCirclePolygon(testPoint, snappingTolerance);

            GeometryUtils.Project(bigManhole, m_manholeSpatialReference);

            var frameworkComparer = (IRelationalOperator) bigManhole;

            for (var i = 0; i < ManholeCount; ++i)
            {
                IPoint currentPoint = GetManholeCompatiblePoint(GetManholeGeometry(i));

                if (frameworkComparer.Contains(currentPoint))
                {
                    return i;
                }
            }

            return -1;
        }

        public int FindLastReferenceToExistingManholeIndex(int existingIndex)
        {
            // An index outside the list returns -1. Otherwise the list is searched from the end
            // for a reference to existingIndex, falling back to the index itself. For example,
            // with [A,B,C,ref(0)], index 0 gives 3 and index 1 gives 1.
            if (existingIndex < 0 || existingIndex >= ManholeCount)
            {
                return -1;
            }

            for (var i = ManholeCount - 1; i >= 0; i--)
            {
                var manhole = GetManhole(i);
                if (manhole is IManholeToCreateReference reference && reference.CollectionIndex == existingIndex)
                {
                    return i;
                }
            }

            return existingIndex;
        }

        public IPoint SnapToExistingManhole(IPoint mapPoint, int index)
        {
            // A negative index leaves the input point unchanged. Otherwise the result is a copy of
            // the manhole location, projected into the input's reference.
            if (index < 0)
            {
                return mapPoint;
            }

            return GeometryUtils.Project(GeometryUtils.CreateCopy(GetManholeGeometry(index)), mapPoint.SpatialReference);
        }

        #endregion

        #region Accessors for internal data

        public int ManholeCount => NewManholes.Count;

        public int PipeCount => NewPipes.Count;

        public IPolyline GetPipeGeometry(int index)
        {
            return GetPipe(index).AsPolyline();
        }

        public IPipeToCreate GetPipe(int index)
        {
            return NewPipes[index];
        }

        /// <summary>
        /// This returns the editable interface; RallbackLastPoint uses it to reopen a committed
        /// pipe.
        /// </summary>
        private IPipeToCreateEdit GetPipeEdit(int index)
        {
            return NewPipes[index];
        }

        private IManholeToCreate GetManhole(int index)
        {
            return NewManholes[index];
        }

        public IPoint GetManholeGeometry(int index)
        {
            return GetManhole(index).Location;
        }

        public IPoint GetLastManholeGeometry()
        {
            // With zero manholes the index is -1, and the list indexer throws.
            return GetManholeGeometry(ManholeCount - 1);
        }
        #endregion

        #region Construction serialization

        public void DeleteAll()
        {
            // FloatingManhole is kept. Because FloatingPipe becomes null, the next
            // MoveFloatingPoint only places a manhole.
            NewManholes.Clear();
            NewPipes.Clear();
            FloatingPipe = null;
        }

        #endregion

        #region Finalizer

        public void Dispose()
        {
            // Only references are cleared here. Any later member that reads the lists throws
            // NullReferenceException.
            NewManholes = null;
            NewPipes = null;
            FloatingManhole = null;
            FloatingPipe = null;
        }

        #endregion

        public void DrawNetwork(global::Fog.Extension.Network.Design.IMapCooperationContext mapContext)
        {
            mapContext.UpdateScreen();

            // The floating pipe is drawn after the committed pipes. DrawPipe ignores it when it is
            // null.
            if (DrawPipes)
            {
                foreach (IPipeToCreate pipe in NewPipes.Cast<IPipeToCreate>())
                {
                    DrawPipe(pipe, mapContext);
                }

                DrawPipe(FloatingPipe, mapContext);
            }

            foreach (IManholeToCreate manhole in NewManholes)
            {
                DrawManhole(manhole, mapContext);
            }

            DrawManhole(FloatingManhole, mapContext);
        }


        private void DrawManhole(IManholeToCreate manhole, global::Fog.Extension.Network.Design.IMapCooperationContext mapContext)
        {
            if (manhole != null && manhole.Location != null)
            {
                // A copy is projected, so the stored point stays in the manhole reference.
                IGeometry projected = GeometryUtils.Project(GeometryUtils.CreateCopy(manhole.Location), MapSpatialReference);

                mapContext.DrawGeometryInActiveView(projected, mapContext.ManholeSymbol);
            }
        }

        private void DrawPipe(IPipeToCreate pipe, global::Fog.Extension.Network.Design.IMapCooperationContext mapContext)
        {
            if (pipe == null)
            {
                return;
            }

            var line = pipe.AsPolyline();
            if (line != null)
            {
                IGeometry projected = GeometryUtils.Project(GeometryUtils.CreateCopy(line), MapSpatialReference);

                mapContext.DrawGeometryInActiveView(projected, mapContext.PipeSymbol);
            }
        }

        private IPoint GetManholeCompatiblePoint(IGeometry point)
        {
            var manholePoint = (IPoint) GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_manholeSpatialReference);

            // The result is always projected into the manhole reference. It is also calibrated
            // against the map reference, but only when the input's FactoryCode matches the map's.
            if (point.SpatialReference.FactoryCode == MapSpatialReference.FactoryCode)
            {
                GeometryUtils.Calibrate(manholePoint, MapSpatialReference);
            }

            return manholePoint;
        }

        private IPoint GetPipeCompatiblePoint(IGeometry point)
        {
            // This works the same way as GetManholeCompatiblePoint, but with the pipe reference as
            // the target.
            var manholePoint = (IPoint) GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_pipeSpatialReference);

            if (point.SpatialReference.FactoryCode == MapSpatialReference.FactoryCode)
            {
                GeometryUtils.Calibrate(manholePoint, MapSpatialReference);
            }

            return manholePoint;
        }

        public bool NotStarted => ManholeCount == 0;

        /// <summary>
        /// A path of N manholes has N-1 pipes, for example 3 manholes and 2 pipes.
        /// </summary>
        public bool IsValid => ManholeCount == PipeCount + 1;

        /// <summary>
        /// This is true with exactly one manhole and no pipe, or as soon as any pipe exists.
        /// </summary>
        public bool Started => PipeCount > 0 || ManholeCount == 1;

        public bool EnoughToCreatePath => ManholeCount >= 2 && PipeCount >= 1;
    }
}
