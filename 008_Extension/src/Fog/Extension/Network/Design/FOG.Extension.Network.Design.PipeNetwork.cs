using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Extension.Network.Design
{
    /// <summary>
    /// Pipe network user drawable construction.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class PipeNetwork : IDisposable
    {
        /// <summary>
        /// The pipe spatial reference.
        /// </summary>
        private readonly ISpatialReference m_pipeSpatialReference;
        /// <summary>
        /// The manhole spatial reference.
        /// </summary>
        private readonly ISpatialReference m_manholeSpatialReference;

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="PipeNetwork"/> class with specified spatial references.
        /// </summary>
        /// <param name="pipeSpatialReference">The pipe spatial reference.</param>
        /// <param name="manholeSpatialReference">The manhole spatial reference.</param>
        public PipeNetwork(ISpatialReference pipeSpatialReference, ISpatialReference manholeSpatialReference)
        {
            m_pipeSpatialReference = pipeSpatialReference;
            m_manholeSpatialReference = manholeSpatialReference;
            // Manholes and pipes alternate along the path, so a finished path holds one manhole
            // more than it has pipes; IsValid checks this.
            NewManholes = new List<IManholeToCreate>();
            NewPipes = new List<IPipeToCreateEdit>();
            DrawPipes = true;
        }

        /// <summary>
        /// Gets or sets the resultant manholes.
        /// </summary>
        /// <value>The resultant manholes.</value>
        private IList<IManholeToCreate> NewManholes { get; set; }

        /// <summary>
        /// Gets or sets the resultant pipes.
        /// </summary>
        /// <value>The resultant pipes.</value>
        private IList<IPipeToCreateEdit> NewPipes { get; set; }

        /// <summary>
        /// Gets or sets the map context.
        /// </summary>
        /// <value>The map context.</value>
        internal IWeakMapCooperationContext MapContext { get; set; }
        /// <summary>
        /// Gets the map spatial reference.
        /// </summary>
        /// <value>The map spatial reference.</value>
        public ISpatialReference MapSpatialReference
        {
            get
            {
                return MapContext.MapSpatialReference;
            }
        }

        /// <summary>
        /// Gets or sets the floating pipe.
        /// </summary>
        /// <value>The floating pipe.</value>
        public IPipeToCreateEdit FloatingPipe { get; set; }

        /// <summary>
        /// Gets or sets the floating manhole.
        /// </summary>
        /// <value>The floating manhole.</value>
        public INewManholeToCreate FloatingManhole { get; set; }

        /// <summary>
        /// Gets or sets whether to draw pipes.
        /// </summary>
        /// <value>The value indicating pipes drawing.</value>
        public bool DrawPipes { get; set; }
        /// <summary>
        /// Gets the resultant manholes.
        /// </summary>
        /// <returns>Collection of manholes.</returns>
        public IList<IManholeToCreate> GetResultantManholes()
        {
            return NewManholes;
        }
        /// <summary>
        /// Gets the resultant pipes.
        /// </summary>
        /// <returns>Collection of pipes.</returns>
        public IEnumerable<IPipeToCreate> GetResultantPipes()
        {
            return NewPipes.Cast<IPipeToCreate>();
        }
        /// <summary>
        /// Moves the floating the point to the specified mouse point.
        /// </summary>
        /// <param name="mapPoint">The map point.</param>
        public void MoveFloatingPoint(IPoint mapPoint)
        {
            // Until a pipe with at least one segment exists, only the floating manhole follows the
            // cursor.
            if (FloatingManhole == null || FloatingPipe == null || FloatingPipe.SegmentsCount == 0)
            {
                InitializeFloatingManhole(mapPoint);
                return;
            }
            IPoint manholeCompatiblePoint = GetManholeCompatiblePoint(mapPoint);
            IPoint pipeCompatiblePoint = GetPipeCompatiblePoint(mapPoint);
            ((IManholeToCreateEdit)FloatingManhole).Location = manholeCompatiblePoint;
            // The last vertex of the floating pipe follows the cursor while its earlier vertices
            // stay fixed.
            FloatingPipe.ChangeLastPoint(pipeCompatiblePoint);
        }
        /// <summary>
        /// Adds the line for floating pipe the from point to the <paramref name="toPoint"/>.
        /// </summary>
        /// <param name="fromPoint">From point.</param>
        /// <param name="toPoint">To point.</param>
        private void AddLineForFloatingPipe(IPoint fromPoint, IPoint toPoint)
        {
            ILine line = GeometryUtils.CreateLine(fromPoint, toPoint);
            FloatingPipe.AddSegment((ISegment)line);
        }
        /// <summary>
        /// Submits floating point as intermediate one and keeps the <see cref="FloatingPipe"/>
        /// geometry constructible.
        /// </summary>
        public void SubmitFloatingPointAsIntermediateForFloatingPipe()
        {
            // The first click has to place a manhole, so an intermediate vertex is rejected while
            // no manhole has been submitted.
            if (NotStarted)
            {
                throw new InvalidOperationException(Resources.CANT_START_NETWORK_WITH_INTERMEDIATE_POINT);
            }
            ValidateFloatingConstructionForUsage();
            IPoint intermediatePoint = GeometryUtils.CreateCopy(FloatingManhole.Location);
            intermediatePoint = GetPipeCompatiblePoint(intermediatePoint);
            // Adds a zero-length segment at the current point, whose end then becomes the new
            // moving vertex.
            AddLineForFloatingPipe(intermediatePoint, intermediatePoint);
        }
        /// <summary>
        /// Determines whether current builder can submit floating point
        /// as manhole if last snapped manhole is the same as index.
        /// </summary>
        /// <param name="lastSnappedManholeIndex">Index of the last snapped manhole.</param>
        /// <returns>True if it's allowed; otherwise false.</returns>
        public bool CanSubmitAsManholeIfLastEqualPointIs(int lastSnappedManholeIndex)
        {
            // Rejects snapping back onto the manhole that was just submitted when the pipe has
            // only one segment, since that would make a pipe that starts and ends at the same
            // manhole. With two or more segments the pipe can loop back.
            if (lastSnappedManholeIndex >= 0 &&
                lastSnappedManholeIndex == ManholeCount - 1 &&
                FloatingPipe.SegmentsCount < 2)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Submits floating point as manhole and turns construction in the new one.
        /// </summary>
        /// <param name="snappedManholeIndex">Index of the snapped manhole.</param>
        public void SubmitFloatingPointAsManhole(int snappedManholeIndex)
        {
            // Started is read before anything is added to the lists, because adding a manhole
            // changes its value.
            bool isStarted = Started;
            ValidateFloatingManholeForUsage();
            if (isStarted)
            {
                ValidateFloatingPipeForUsage();
            }
            IManholeToCreate manhole = FloatingManhole;
            if (snappedManholeIndex >= 0)
            {
                // A snapped click stores a reference to the existing index, so the path reuses
                // that manhole instead of placing a duplicate one.
                manhole = new ManholeToCreateReference(FloatingManhole.Location)
                {
                    CollectionIndex = snappedManholeIndex
                };
            }
            NewManholes.Add(manhole);
            if (isStarted)
            {
                // The finished floating pipe is moved into the result list, and a new floating
                // pipe is then started at the same point.
                NewPipes.Add(FloatingPipe);
            }
            InitializeFloatingPoint(FloatingManhole.Location);

        }
        /// <summary>
        /// Submits the start manhole.
        /// </summary>
        /// <param name="manhole">The manhole.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void SubmitStartManhole(IManholeToCreate manhole)
        {
            // The start manhole can only be the first item in the list.
            if (NewManholes.Count > 0)
            {
                throw new InvalidOperationException("Manholes collection is already not empty");
            }
            NewManholes.Add(manhole);
            InitializeFloatingPoint(manhole.Location);
        }
        /// <summary>
        /// Initializes the floating point.
        /// </summary>
        /// <param name="mapPoint">The map point.</param>
        private void InitializeFloatingPoint(IPoint mapPoint)
        {
            InitializeFloatingManhole(mapPoint);
            InitializeFloatingPipe(mapPoint);
        }
        /// <summary>
        /// Initializes the floating pipe geometry.
        /// </summary>
        /// <param name="mapPoint">The map point.</param>
        private void InitializeFloatingPipe(IPoint mapPoint)
        {
            IPoint compatiblePipePoint = GetPipeCompatiblePoint(mapPoint);
            FloatingPipe = new PipeToCreate();
            IPoint pipeStartPoint = GeometryUtils.CreateCopy(compatiblePipePoint);
            // Starts with one zero-length segment so that ChangeLastPoint has a vertex to move.
            AddLineForFloatingPipe(pipeStartPoint, compatiblePipePoint);
        }
        /// <summary>
        /// Initializes the floating manhole with specified geometry.
        /// </summary>
        /// <param name="mapPoint">The map point.</param>
        private void InitializeFloatingManhole(IPoint mapPoint)
        {
            IPoint manholeCompatiblePoint = GetManholeCompatiblePoint(mapPoint);
            FloatingManhole = new NewManholeToCreate(manholeCompatiblePoint);
        }
        /// <summary>
        /// Validates the floating manhole for usage.
        /// </summary>
        private void ValidateFloatingManholeForUsage()
        {
            if (FloatingManhole == null ||
                FloatingManhole.Location == null)
            {
                throw new InvalidOperationException("Floating manhole is invalid");
            }
        }
        /// <summary>
        /// Validates the floating pipe for usage.
        /// </summary>
        private void ValidateFloatingPipeForUsage()
        {
            if (FloatingPipe == null ||
                FloatingPipe.SegmentsCount == 0)
            {
                throw new InvalidOperationException("Floating pipe is invalid");
            }
        }
        /// <summary>
        /// Validates the floating construction for usage.
        /// </summary>
        private void ValidateFloatingConstructionForUsage()
        {
            ValidateFloatingManholeForUsage();
            ValidateFloatingPipeForUsage();
        }
        /// <summary>
        /// Rallbacks the last submitted point or segment.
        /// </summary>
        public void RallbackLastPoint()
        {
            if (FloatingPipe == null ||
                FloatingPipe.SegmentsCount <= 1)
            {
                // With no intermediate vertices left, undo goes back across a manhole: the last
                // committed pipe becomes the floating pipe again and the last manhole is removed.
                if (PipeCount > 0)
                {
                    IPipeToCreateEdit pipe = GetPipeEdit(PipeCount - 1);
                    ((IManholeToCreateEdit)FloatingManhole).Location = pipe.GetLastPointCopy();
                    FloatingPipe = pipe;
                    NewPipes.RemoveAt(PipeCount - 1);
                }
                else
                {
                    FloatingPipe = null;
                }
                if (ManholeCount > 0)
                {
                    NewManholes.RemoveAt(ManholeCount - 1);
                }
            }
            else
            {
                // Otherwise only the last vertex is removed, and the floating manhole jumps to the
                // pipe's new end.
                FloatingPipe.RemoveLast();
                ((IManholeToCreateEdit)FloatingManhole).Location = FloatingPipe.GetLastPointCopy();
            }
        }
        /// <summary>
        /// Finds the existing manhole index for snapping at the specified location.
        /// </summary>
        /// <param name="mapPoint">The map point.</param>
        /// <param name="snappingTolerance">The snapping tolerance.</param>
        /// <returns>Index in the backed collection of manholes.</returns>
        public int FindExistingManholeIndexForSnapping(IPoint mapPoint, double snappingTolerance)
        {
            IPoint manholeCalibratedPoint = mapPoint.CreateCopy();
            // The point and the circle are brought into the manhole spatial reference, so
            // containment is tested in the same frame as each candidate.
            manholeCalibratedPoint.Calibrate(m_manholeSpatialReference);
            IPolygon circlePolygon = GeometryUtils.CreateCirclePolygon(manholeCalibratedPoint, snappingTolerance);
            circlePolygon.Project(m_manholeSpatialReference);
            IRelationalOperator relationalOperator = circlePolygon as IRelationalOperator;
            // Returns the first manhole inside the tolerance circle, in insertion order, and not
            // the nearest one.
            for (int i = 0; i < ManholeCount; i++)
            {
                IPoint manholePointToTest = GetManholeCompatiblePoint(GetManholeGeometry(i));

                if (relationalOperator.Contains(manholePointToTest))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Finds the last reference to existing manhole index.
        /// </summary>
        /// <param name="existingIndex">Index of the existing.</param>
        /// <returns>The first index when one face this manhole first; otherwise -1.</returns>
        public int FindLastReferenceToExistingManholeIndex(int existingIndex)
        {
            // An out-of-range index gives -1.
            if (existingIndex < 0 || existingIndex >= ManholeCount)
            {
                return -1;
            }
            // Scans backward so the most recent reference wins; with no reference, the index of
            // the original manhole is returned.
            for (int i = ManholeCount - 1; i >= 0; i--)
            {
                IManholeToCreate manhole = GetManhole(i);
                if (manhole is IManholeToCreateReference)
                {
                    int index = ((IManholeToCreateReference)manhole).CollectionIndex;
                    if (index == existingIndex)
                    {
                        return i;
                    }
                }
            }
            return existingIndex;
        }
        /// <summary>
        /// Snaps to existing manhole.
        /// </summary>
        /// <param name="mapPoint">The map point.</param>
        /// <param name="index">The index.</param>
        /// <returns>New location if snapping was actually applied; otherwise the <paramref name="mapPoint"/> is returned.</returns>
        public IPoint SnapToExistingManhole(IPoint mapPoint, int index)
        {
            if (index < 0)
            {
                return mapPoint;
            }
            IPoint geometry = GetManholeGeometry(index);
            // A projected copy is returned, so the stored manhole geometry is never changed.
            return GeometryUtils.Project(GeometryUtils.CreateCopy(geometry), mapPoint.SpatialReference);
        }
        /// <summary>
        /// Gets the number of manholes.
        /// </summary>
        /// <value>The number of manholes.</value>
        public int ManholeCount
        {
            get { return NewManholes.Count; }
        }
        /// <summary>
        /// Gets the number of pipes.
        /// </summary>
        /// <value>The number of pipes.</value>
        public int PipeCount
        {
            get { return NewPipes.Count; }
        }
        /// <summary>
        /// Gets the pipe geometry at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public IPolyline GetPipeGeometry(int index)
        {
            return GetPipe(index).AsPolyline();
        }
        /// <summary>
        /// Gets the pipe at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public IPipeToCreate GetPipe(int index)
        {
            return (IPipeToCreate)NewPipes[index];
        }
        /// <summary>
        /// Gets the pipe at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private IPipeToCreateEdit GetPipeEdit(int index)
        {
            return NewPipes[index];
        }
        /// <summary>
        /// Gets the manhole at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private IManholeToCreate GetManhole(int index)
        {
            return NewManholes[index];
        }
        /// <summary>
        /// Gets the manhole geometry at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public IPoint GetManholeGeometry(int index)
        {
            return GetManhole(index).Location;
        }
        /// <summary>
        /// Gets the last manhole geometry.
        /// </summary>
        /// <returns></returns>
        public IPoint GetLastManholeGeometry()
        {
            return GetManholeGeometry(ManholeCount - 1);
        }
        /// <summary>
        /// Deletes the network all.
        /// </summary>
        public void DeleteAll()
        {
            NewManholes.Clear();
            NewPipes.Clear();
            // The floating manhole is kept, so the cursor marker stays visible after clearing.
            FloatingPipe = null;
        }
        /// <summary>
        /// Clears the networks and other objects being used.
        /// </summary>
        public void Dispose()
        {
            // After Dispose the lists are null, and any further use of this instance will throw.
            NewManholes = null;
            NewPipes = null;
            FloatingManhole = null;
            FloatingPipe = null;
        }
        /// <summary>
        /// Draws the network.
        /// </summary>
        /// <param name="mapContext">The map context.</param>
        public void DrawNetwork(IMapCooperationContext mapContext)
        {
            // The screen is refreshed first, so the temporary drawing is made over a fresh view.
            mapContext.UpdateScreen();
            if (DrawPipes)
            {
                foreach (IPipeToCreate pipe in NewPipes.Cast<IPipeToCreate>())
                {
                    DrawPipe(pipe, mapContext);
                }
                // The floating pipe and manhole are drawn last so they appear on top; a null pipe
                // or location is skipped.
                DrawPipe((IPipeToCreate)FloatingPipe, mapContext);
            }
            foreach (IManholeToCreate manhole in NewManholes)
            {
                DrawManhole(manhole, mapContext);
            }
            DrawManhole(FloatingManhole, mapContext);
        }
        /// <summary>
        /// Draws the manhole on specified <paramref name="mapContext"/>.
        /// </summary>
        /// <param name="manhole">The manhole.</param>
        /// <param name="mapContext">The map context holder.</param>
        private void DrawManhole(IManholeToCreate manhole, IMapCooperationContext mapContext)
        {
            if (manhole != null &&
                manhole.Location != null)
            {
                IGeometry geometry = GeometryUtils.Project(GeometryUtils.CreateCopy(manhole.Location), MapSpatialReference);
                mapContext.DrawGeometryInActiveView(geometry, mapContext.ManholeSymbol);
            }
        }
        /// <summary>
        /// Draws the pipe on specified <paramref name="mapContext"/>.
        /// </summary>
        /// <param name="pipe">The pipe.</param>
        /// <param name="mapContext">The map context.</param>
        private void DrawPipe(IPipeToCreate pipe, IMapCooperationContext mapContext)
        {
            if (pipe == null)
            {
                return;
            }
            IPolyline line = pipe.AsPolyline();
            if (line != null)
            {
                IGeometry geometry = GeometryUtils.Project(GeometryUtils.CreateCopy(line), MapSpatialReference);
                mapContext.DrawGeometryInActiveView(geometry, mapContext.PipeSymbol);
            }
        }
        /// <summary>
        /// Gets the manhole compatible point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        private IPoint GetManholeCompatiblePoint(IGeometry point)
        {
            IPoint projectedManholePoint = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_manholeSpatialReference);
            // Calibrate against the map is applied only when the input point is in the map's
            // spatial reference, matched by factory code.
            if (point.SpatialReference.FactoryCode == MapSpatialReference.FactoryCode)
            {
                projectedManholePoint.Calibrate(MapSpatialReference);
            }
            return projectedManholePoint;
        }
        /// <summary>
        /// Gets the pipe compatible point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        private IPoint GetPipeCompatiblePoint(IGeometry point)
        {
            IPoint projectedPipePoint = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_pipeSpatialReference);
            if (point.SpatialReference.FactoryCode == MapSpatialReference.FactoryCode)
            {
                projectedPipePoint.Calibrate(MapSpatialReference);
            }
            return projectedPipePoint;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is not started yet.
        /// </summary>
        /// <value>True if this instance is not started yet; otherwise false.</value>
        public bool NotStarted
        {
            get { return ManholeCount == 0; }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get { return ManholeCount == PipeCount + 1; }
        }
        /// <summary>
        /// Gets a value indicating whether started.
        /// </summary>
        /// <value>True if started; otherwise false.</value>
        public bool Started
        {
            // True once there is at least one pipe, or exactly the start manhole. This decides
            // whether submitting a manhole also commits a pipe.
            get { return PipeCount > 0 || ManholeCount == 1; }
        }
        /// <summary>
        /// Gets a value indicating whether enough to create path.
        /// </summary>
        /// <value>True if enough to create path; otherwise false.</value>
        public bool EnoughToCreatePath
        {
            // A path needs at least two manholes joined by one pipe.
            get { return ManholeCount >= 2 && PipeCount >= 1; }
        }
    }
}
