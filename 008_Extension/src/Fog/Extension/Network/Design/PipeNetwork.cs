/*
 * Holds the in-progress sketch of a simple manhole-and-pipe chain: committed manholes and pipes in
 * two lists, plus a floating manhole and floating pipe that follow the cursor. Each submitted
 * manhole after the first appends the floating pipe, so pipe i joins manhole i to manhole i+1.
 * Callers move the floating point, then submit it either as a manhole, which starts a fresh
 * floating pipe there, or as an intermediate pipe vertex. They can also roll back the last step or
 * clear the sketch. Manhole points are stored in the manhole spatial reference and pipe points in
 * the pipe spatial reference, and drawing projects copies into the map's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Extension.Network;
using FOG.Interfaces;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Класс описывает структуру создаваемой простой сети для ручного рисования
    /// </summary>
    [Obfuscation(Exclude = true)]
    internal class PipeNetwork : IDisposable
    {
        /// <summary>
        /// Target spatial references for stored pipe and manhole points. Both are fixed for the
        /// sketch's lifetime.
        /// </summary>
        private readonly ISpatialReference m_pipeSpatialReference;
        private readonly ISpatialReference m_manholeSpatialReference;

        public PipeNetwork(
            ISpatialReference pipeSpatialReference, 
            ISpatialReference manholeSpatialReference)
        {
            m_pipeSpatialReference = pipeSpatialReference;
            m_manholeSpatialReference = manholeSpatialReference;

            NewManholes = new List<IManholeToCreate>();
            NewPipes = new List<IPipeToCreateEdit>();

            DrawPipes = true;
        }

        /// <summary>
        /// GetResultantManholes returns this very list, so replacements made by the caller change
        /// the sketch itself.
        /// </summary>
        private IList<IManholeToCreate> NewManholes { get; set; }
        private IList<IPipeToCreateEdit> NewPipes { get; set; }
        /// <summary>
        /// Must be set before points are moved, submitted or drawn, because MapSpatialReference and
        /// the compatible-point conversions read through it.
        /// </summary>
        internal IWeakMapCooperationContext MapContext { get; set; }

        public ISpatialReference MapSpatialReference
        {
            get { return MapContext.MapSpatialReference; }
        }

        /// <summary>
        /// The floating pipe ends at the floating manhole. It is not in NewPipes until a manhole
        /// submission adds it.
        /// </summary>
        public IPipeToCreateEdit FloatingPipe { get; set; }
        public INewManholeToCreate FloatingManhole { get; set; }
        /// <summary>
        /// Set to true by the constructor. When false, DrawNetwork draws manholes only.
        /// </summary>
        public bool DrawPipes { get; set; }

        public IList<IManholeToCreate> GetResultantManholes()
        {
            return NewManholes;
        }

        public IEnumerable<IPipeToCreate> GetResultantPipes()
        {
            return NewPipes.Cast<IPipeToCreate>();
        }

        /// <summary>
        /// Until a floating pipe with at least one segment exists, for example before the first
        /// click, only a new floating manhole is placed at the point. After that, the manhole moves
        /// and the pipe's last point follows, each converted into its own spatial reference.
        /// </summary>
        public void MoveFloatingPoint(IPoint mapPoint)
        {
            if (FloatingManhole == null || FloatingPipe == null || FloatingPipe.SegmentsCount == 0)
            {
                InitializeFloatingManhole(mapPoint);
                return;
            }

            IPoint manholeCompatiblePoint = GetManholeCompatiblePoint(mapPoint);
            IPoint pipeCompatiblePoint = GetPipeCompatiblePoint(mapPoint);

            ((IManholeToCreateEdit)FloatingManhole).Location = manholeCompatiblePoint;
            FloatingPipe.ChangeLastPoint(pipeCompatiblePoint);
        }

        private void AddLineForFloatingPipe(IPoint fromPoint, IPoint toPoint)
        {
            ILine lineSegment = GeometryUtils.CreateLine(fromPoint, toPoint);
            FloatingPipe.AddSegment((ISegment)lineSegment);
        }

        /// <summary>
        /// позволяет добавить кое-какую точку к тукущему изменению сети
        /// </summary>
        public void SubmitFloatingPointAsIntermediateForFloatingPipe()
        {
            if (NotStarted)
            {
                throw new InvalidOperationException(FOG.Common.Properties.Resources.CANT_START_NETWORK_WITH_INTERMEDIATE_POINT);
            }

            // The new segment starts and ends at the floating manhole's current point, so the
            // current end becomes a fixed vertex. ChangeLastPoint then moves the new end on the
            // next move.
            ValidateFloatingConstructionForUsage();
            IPoint copy = GeometryUtils.CreateCopy(FloatingManhole.Location);
            copy = GetPipeCompatiblePoint(copy);

            AddLineForFloatingPipe(copy, copy);
        }

        /// <summary>
        /// Refuses only when the last sketch position for the hit manhole is the newest manhole and
        /// the floating pipe has fewer than 2 segments, which means a zero-length pipe back onto
        /// it. With an intermediate vertex present, for example 2 segments, the loop back is
        /// allowed.
        /// </summary>
        public bool CanSubmitAsManholeIfLastEqualPointIs(int lastSnappedManholeIndex)
        {
            bool res;
            if (lastSnappedManholeIndex >= 0 &&
                lastSnappedManholeIndex == ManholeCount - 1)
            {
                if(FloatingPipe.SegmentsCount < 2)
                {
                    res = false;
                }
                else
                {
                    res = true;
                }
            }
            else
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// The first submission adds only a manhole. From the second on, the floating pipe is added
        /// with the manhole, keeping ManholeCount equal to PipeCount+1.
        /// </summary>
        public void SubmitFloatingPointAsManhole(int snappedManholeIndex)
        {
            // Read before the manhole is added. Example: with 1 manhole and 0 pipes, Started is
            // true, so the pipe to this second manhole is added.
            bool isNetworking = Started;

            ValidateFloatingManholeForUsage();
            if (isNetworking)
            {
                ValidateFloatingPipeForUsage();
            }

            IManholeToCreate floatingManhole = FloatingManhole;

            if (snappedManholeIndex >= 0)
            {
                // A reference keeps the floating location but points at the hit sketch manhole by
                // CollectionIndex.
                floatingManhole = new ManholeToCreateReference(FloatingManhole.Location)
                {
                    CollectionIndex = snappedManholeIndex,
                };
            }

            NewManholes.Add(floatingManhole);
            if (isNetworking)
            {
                NewPipes.Add(FloatingPipe);
            }

            // The next floating manhole and a new floating pipe start at the submitted location.
            InitializeFloatingPoint(FloatingManhole.Location);
        }

        /// <summary>
        /// Seeds an empty sketch with a given first manhole and starts floating from its location.
        /// It throws if manholes already exist.
        /// </summary>
        public void SubmitStartManhole(IManholeToCreate manhole)
        {
            if (NewManholes.Count > 0)
            {
                throw new InvalidOperationException("Manholes collection is already not empty");
            }

            NewManholes.Add(manhole);
            InitializeFloatingPoint(manhole.Location);
        }

        private void InitializeFloatingPoint(IPoint mapPoint)
        {
            InitializeFloatingManhole(mapPoint);
            InitializeFloatingPipe(mapPoint);
        }

        /// <summary>
        /// The pipe begins with one zero-length segment, so SegmentsCount is 1 and
        /// MoveFloatingPoint can stretch it.
        /// </summary>
        private void InitializeFloatingPipe(IPoint mapPoint)
        {
            IPoint floatingPoint = GetPipeCompatiblePoint(mapPoint);

            FloatingPipe = new PipeToCreate();
            IPoint start = GeometryUtils.CreateCopy(floatingPoint);
            AddLineForFloatingPipe(start, floatingPoint);
        }

        private void InitializeFloatingManhole(IPoint mapPoint)
        {
            IPoint floatingManholePoint = GetManholeCompatiblePoint(mapPoint);
            FloatingManhole = new NewManholeToCreate(floatingManholePoint);
        }

        private void ValidateFloatingManholeForUsage()
        {
            if (FloatingManhole == null || FloatingManhole.Location == null)
            {
                throw new InvalidOperationException("Floating manhole is invalid");
            }
        }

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

        // rallback operations
        public void RallbackLastPoint()
        {
            // With at most one floating segment, the last committed pipe becomes floating again
            // with the floating manhole at its end, and the last manhole is removed. Example:
            // manholes A, B and pipe AB leave manhole A, and AB is back under the cursor.
            // Otherwise only the last intermediate vertex is removed.
            if (FloatingPipe == null || FloatingPipe.SegmentsCount <= 1)
            {
                if (PipeCount > 0)
                {
                    IPipeToCreateEdit lastPipe = GetPipeEdit(PipeCount - 1);
                    ((IManholeToCreateEdit)FloatingManhole).Location = lastPipe.GetLastPointCopy();
                    FloatingPipe = lastPipe;

                    NewPipes.RemoveAt(PipeCount - 1);
                }
                else
                {
                    FloatingPipe = null;
                }


                if(ManholeCount > 0)
                {
                    NewManholes.RemoveAt(ManholeCount - 1);
                }
            }
            else
            {
                FloatingPipe.RemoveLast();
                ((IManholeToCreateEdit)FloatingManhole).Location = FloatingPipe.GetLastPointCopy();
            }
        }

        /// <summary>
        /// Returns the lowest sketch index whose manhole lies inside a circle of the given radius
        /// around the point, built in the manhole spatial reference. It returns -1 when no manhole
        /// does.
        /// </summary>
        public int FindExistingManholeIndexForSnapping(IPoint mapPoint, double snappingTolerance)
        {
            IPoint manholeCompatibleMapPoint = GeometryUtils.CreateCopy(mapPoint);

            GeometryUtils.Calibrate(manholeCompatibleMapPoint, m_manholeSpatialReference);

            IPolygon searchableArea = GeometryUtils.CreateCirclePolygon(manholeCompatibleMapPoint, snappingTolerance);
            GeometryUtils.Project(searchableArea, m_manholeSpatialReference);

            IRelationalOperator searchRelation = (IRelationalOperator)searchableArea;

            for (int manholeIndex = 0; manholeIndex < ManholeCount; manholeIndex++)
            {
                // манхол лежит на их проэкции
                IPoint manholePoint = GetManholeCompatiblePoint(GetManholeGeometry(manholeIndex));
                if (searchRelation.Contains(manholePoint))
                {
                    return manholeIndex;
                }
            }

            return -1;
        }

        /// <summary>
        /// Scans from the newest entry back for a reference whose CollectionIndex is existingIndex
        /// and returns its position. An out-of-range index gives -1.
        /// </summary>
        public int FindLastReferenceToExistingManholeIndex(int existingIndex)
        {
            if (existingIndex < 0 || existingIndex >= ManholeCount)
            {
                return -1;
            }

            for (int index = ManholeCount - 1; index >= 0; index--)
            {
                var manholeToCreate = GetManhole(index);
                if (manholeToCreate is IManholeToCreateReference && ((IManholeToCreateReference)manholeToCreate).CollectionIndex == existingIndex)
                {
                    return index;
                }
            }

            // No reference found: the original manhole is its own latest copy.
            return existingIndex;
        }

        public IPoint SnapToExistingManhole(IPoint mapPoint, int index)
        {
            if(index < 0)
            {
                return mapPoint;
            }
            return GeometryUtils.Project(GeometryUtils.CreateCopy(GetManholeGeometry(index)), mapPoint.SpatialReference);
        }

        public int ManholeCount
        {
            get { return NewManholes.Count; }
        }

        public int PipeCount
        {
            get { return NewPipes.Count; }
        }

        public IPolyline GetPipeGeometry(int index)
        {
            return GetPipe(index).AsPolyline();
        }

        public IPipeToCreate GetPipe(int index)
        {
            return (IPipeToCreate)NewPipes[index];
        }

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
            return GetManholeGeometry(ManholeCount - 1);
        }

        /// <summary>
        /// FloatingManhole is kept. Because FloatingPipe is null, the next MoveFloatingPoint
        /// replaces it.
        /// </summary>
        public void DeleteAll()
        {
            NewManholes.Clear();
            NewPipes.Clear();
            FloatingPipe = null;
        }

        public void Dispose()
        {
            NewManholes = null;
            NewPipes = null;

            FloatingManhole = null;
            FloatingPipe = null;
        }

        /// <summary>
        /// Refreshes the screen first, then draws pipes before manholes, so manholes end up on top.
        /// Null floating parts are skipped by the draw helpers.
        /// </summary>
        public void DrawNetwork(IMapCooperationContext mapContext)
        {
            mapContext.UpdateScreen();

            if (DrawPipes)
            {
                foreach (IPipeToCreate pipe in NewPipes.Cast<IPipeToCreate>())
                {
                    DrawPipe(pipe, mapContext);
                }

                DrawPipe((IPipeToCreate)FloatingPipe, mapContext);
            }

            foreach (IManholeToCreate manhole in NewManholes)
            {
                DrawManhole(manhole, mapContext);
            }

            DrawManhole(FloatingManhole, mapContext);
        }

        private void DrawManhole(IManholeToCreate manhole, IMapCooperationContext mapContext)
        {
            if (manhole != null && manhole.Location != null)
            {
                IGeometry projectedManhole = GeometryUtils.Project(GeometryUtils.CreateCopy(manhole.Location), MapSpatialReference);
                mapContext.DrawGeometryInActiveView(projectedManhole, mapContext.ManholeSymbol);
            }
        }

        private void DrawPipe(IPipeToCreate pipe, IMapCooperationContext mapContext)
        {
            if (pipe == null)
            {
                return;
            }

            IPolyline geometry = pipe.AsPolyline();
            if (geometry != null)
            {
                IGeometry projectedPipe = GeometryUtils.Project(GeometryUtils.CreateCopy(geometry), MapSpatialReference);
                mapContext.DrawGeometryInActiveView(projectedPipe, mapContext.PipeSymbol);
            }
        }

        /// <summary>
        /// Returns a copy projected to the manhole spatial reference. Calibration to the map
        /// spatial reference is applied only when the input's factory code matches the map's.
        /// </summary>
        private IPoint GetManholeCompatiblePoint(IGeometry point)
        {
            IPoint geometry = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_manholeSpatialReference);
            if (point.SpatialReference.FactoryCode == MapSpatialReference.FactoryCode) // references..
            {
                GeometryUtils.Calibrate(geometry, MapSpatialReference);
            }

            return geometry;
        }

        private IPoint GetPipeCompatiblePoint(IGeometry point)
        {
            IPoint geometry = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_pipeSpatialReference);
            if (point.SpatialReference.FactoryCode == MapSpatialReference.FactoryCode) // references..
            {
                GeometryUtils.Calibrate(geometry, MapSpatialReference);
            }

            return geometry;
        }

        public bool NotStarted
        {
            get { return ManholeCount == 0; }
        }

        public bool IsValid
        {
            // Example: 3 manholes and 2 pipes is valid; 3 manholes and 3 pipes is not.
            get { return ManholeCount == PipeCount + 1; }
        }

        public bool Started
        {
            // True once one manhole exists or any pipe has been committed. The next manhole
            // submission then also commits the floating pipe.
            get { return PipeCount > 0 || ManholeCount == 1; }
        }

        public bool EnoughToCreatePath
        {
            get { return ManholeCount >= 2 && PipeCount >= 1; }
        }
    }
}
