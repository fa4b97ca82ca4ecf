/*
 * Holds everything one longitudinal profile shows and keeps its network parts consistent.
 * MaxEnvelope, the common extent of the manhole, pipe and crossing pipe arrays, is recomputed from
 * their extents and handed to each array. UpdateAllProfileElements lines each manhole up with its
 * pipe before that recompute. GetElementExtent and GetElementExtents build one extent per unit:
 * the main unit covers the network and the ground level, other units cover the result curves.
 * AssignFrom copies the element objects while ShallowAssignFrom shares them; both take over table
 * rows, results, settings and the values provider.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// What a longitudinal profile shows: the manholes and the pipes between them along the path, the
    /// crossing pipes, the ground level, the simulation results and the table rows.
    /// </summary>
    public class LongitudinalProfileDataset : ILongitudinalProfileDataset
    {
        /// <summary>
        /// Starts as an empty extent rather than null.
        /// </summary>
        private IDomain2D m_maxEnvelope = new Domain2D();

        /// <summary>
        /// Every collection starts empty here; afterwards only CrossingPipes, and
        /// CommonTableAttributes in subclasses, can be replaced.
        /// </summary>
        public LongitudinalProfileDataset()
        {
            GroundLevel = new GroundLevelObject();
            Pipes = new PipeArray();
            Manholes = new ManholeArray();
            CrossingPipes = new CrossingPipeArray();
            TableRows = new TableRowArray();
            ResultElementSet = new SimulationResultElementSet();
            CommonTableAttributes = new ProfileTableRowDescriptions();
        }

        #region Data

        public double StartPosition { get; set; }

        public IFogLongitudinalSection LongitudinalSection { get; set; }

        public IPath LongitudinalPath { get; set; }

        public bool IsEmpty
        {
            // Ground level, crossing pipes and results do not count, so a profile with only those
            // is empty.
            get { return Manholes.Count == 0 && Pipes.Count == 0; }
        }

        public IGroundLevelObject GroundLevel { get; private set; }

        public IPipeArray Pipes { get; private set; }

        public IManholeArray Manholes { get; private set; }

        public ICrossingPipeArray CrossingPipes { get; set; }

        public ITableRowArray TableRows { get; private set; }

        public ISimulationResultElementSet ResultElementSet { get; private set; }

        public ILongitudinalProfileTableAttributes CommonTableAttributes { get; protected set; }

        public ILongitudinalProfileValuesProvider ValuesProvider { get; set; }

        public IFogContentPresentationSettings DatasetSettings { get; set; }

        /// <summary>
        /// The extent of all network elements; each element draws itself within it.
        /// </summary>
        public IDomain2D MaxEnvelope
        {
            get { return m_maxEnvelope; }
            set
            {
                // The value goes to every array before OnMaxEnvelopeChanged runs, so all arrays
                // draw within the same extent.
                m_maxEnvelope = value;
                Manholes.MaxEnvelope = value;
                Pipes.MaxEnvelope = value;
                CrossingPipes.MaxEnvelope = value;
                OnMaxEnvelopeChanged();
            }
        }

        public bool ContainsChangedElements
        {
            // Crossing pipes are not checked for changes.
            get { return Manholes.ContainsChangedElements || Pipes.ContainsChangedElements; }
        }

        public string MainProfileUnit
        {
            get { return LongitudalProfileArea.MAIN_PROFILE_UNIT; }
        }

        #endregion

        #region Methods

        public void Clear()
        {
            GroundLevel.Clear();
            Pipes.Clear();
            Manholes.Clear();
            CrossingPipes.Clear();
            TableRows.Clear();
            ResultElementSet.Clear();
            // Only the field is reset: the arrays keep the envelope they were last given, and
            // OnMaxEnvelopeChanged is not called.
            m_maxEnvelope = new Domain2D();
        }

        /// <summary>
        /// Brings the positions and the common extent of the elements up to date.
        /// </summary>
        public bool UpdateAllProfileElements()
        {
            // Pipe i runs from manhole i to manhole i + 1: each manhole stands where its pipe starts,
            // the last one where the last pipe ends.
            for (int i = 0; i < Manholes.Count && Pipes.Count > 0; i++)
            {
                // Example with three pipes and four manholes: manholes 0 to 2 take the start X of
                // pipes 0 to 2, and manhole 3 takes the FixUpNextX of pipe 2. With no pipes the
                // loop does not run and the manholes keep their X. Any further manholes past the
                // pipe count also take the last pipe's end.
                Manholes[i].FixUpX = i < Pipes.Count ? Pipes[i].FixUpX : Pipes[Pipes.Count - 1].FixUpNextX;
            }
            // Runs after the positions change, so the envelope covers the moved manholes.
            RecalculateMaxEnvelope();
            return !IsEmpty;
        }

        /// <summary>
        /// The extent of the network and the ground level for the main unit; for another unit, the
        /// stationing of the network and the value range of the result curves in that unit.
        /// </summary>
        public IDomain2D GetElementExtent(string unit)
        {
            if (unit == MainProfileUnit)
            {
                Domain2D extent = new Domain2D();
                extent.UnionWith(GetNetworkElementsOnlyExtent());
                if (GroundLevel.Count > 0)
                    extent.UnionWith(GroundLevel.GetElementExtent());
                // Returns null instead of an empty extent when there is nothing to show; a ground
                // level alone still gives an extent.
                return extent.IsEmpty ? null : extent;
            }

            IDomain2D network = GetNetworkElementsOnlyExtent();
            Domain2D resultExtent = new Domain2D();
            foreach (IFOGBaseResultElement element in ResultElementSet)
            {
                IFogProfileCurveResultElement curve = element as IFogProfileCurveResultElement;
                // Only curve results in the requested unit that have points are used; other result
                // kinds are skipped.
                if (curve == null || element.Unit != unit || curve.Count == 0)
                    continue;
                KeyValuePair<double, double> minAndMax = curve.GetMinAndMax();
                // A pair whose Key is above its Value is skipped.
                if (minAndMax.Key > minAndMax.Value)
                    continue;
                // The X range is taken from the network, not from the curve, and falls back to 0
                // when there is no network. A curve from 2 to 5 over a network from 100 to 400
                // gives the box 100..400 by 2..5.
                double minX = network != null && !network.IsEmpty ? network.MinX : 0;
                double maxX = network != null && !network.IsEmpty ? network.MaxX : 0;
                resultExtent.UnionWith(minX, minAndMax.Key, maxX, minAndMax.Value);
            }
            return resultExtent.IsEmpty ? null : resultExtent;
        }

        public IDomain2dCollection GetElementExtents()
        {
            Domain2dCollection extents = new Domain2dCollection();
            // The main unit comes first, then each other unit once, in the order the results list
            // them; empty unit names are skipped.
            List<string> units = new List<string> { MainProfileUnit };
            foreach (IFOGBaseResultElement element in ResultElementSet)
            {
                if (!string.IsNullOrEmpty(element.Unit) && !units.Contains(element.Unit))
                    units.Add(element.Unit);
            }
            foreach (string unit in units)
            {
                IDomain2D extent = GetElementExtent(unit);
                // Units with nothing to show get no entry.
                if (extent != null)
                    extents.Add(unit, extent);
            }
            return extents;
        }

        public IDomain2D GetNetworkElementsOnlyExtent()
        {
            Domain2D extent = new Domain2D();
            // An empty array is skipped before its extent is asked for.
            UnionWith(extent, Manholes.Count > 0 ? Manholes.GetElementExtent() : null);
            UnionWith(extent, Pipes.Count > 0 ? Pipes.GetElementExtent() : null);
            UnionWith(extent, CrossingPipes.Count > 0 ? CrossingPipes.GetElementExtent() : null);
            // Never null, but may be empty.
            return extent;
        }

        private static void UnionWith(Domain2D extent, IDomain2D other)
        {
            if (other != null && !other.IsEmpty)
                extent.UnionWith(other);
        }

        public bool Select(IDomain2D domain2D)
        {
            // Both arrays are called before the results are combined, so pipes are selected even
            // when the manholes already matched.
            bool manholes = Manholes.Select(domain2D);
            bool pipes = Pipes.Select(domain2D);
            return manholes || pipes;
        }

        public bool SelectManhole(IPoint2D point2D)
        {
            return Manholes.Select(point2D);
        }

        public bool DeselectAll()
        {
            bool manholes = Manholes.DeselectAll();
            bool pipes = Pipes.DeselectAll();
            // True only when both arrays report true; both are called in every case.
            return manholes && pipes;
        }

        public bool SelectAll()
        {
            bool manholes = Manholes.SelectAll();
            bool pipes = Pipes.SelectAll();
            return manholes && pipes;
        }

        public bool AcceptChanges()
        {
            bool manholes = Manholes.AcceptChanges();
            bool pipes = Pipes.AcceptChanges();
            return manholes && pipes;
        }

        public bool DeclineChanges()
        {
            bool manholes = Manholes.DeclineChanges();
            bool pipes = Pipes.DeclineChanges();
            return manholes && pipes;
        }

        public void RecalculateMaxEnvelope()
        {
            Domain2D envelope = new Domain2D();
            envelope.UnionWith(GetNetworkElementsOnlyExtent());
            // Setting the property hands the new extent to every array and calls
            // OnMaxEnvelopeChanged. The ground level is not part of this extent.
            MaxEnvelope = envelope;
        }

        /// <summary>
        /// Called whenever the common extent is set.
        /// </summary>
        protected virtual void OnMaxEnvelopeChanged()
        {
        }

        public string[] GetManholeIds()
        {
            return Manholes.GetIdsAsArray();
        }

        public string[] GetPipeIds()
        {
            return Pipes.GetIdsAsArray();
        }

        /// <summary>
        /// The selected manholes and pipes; nothing selected gives empty lists.
        /// </summary>
        public IFOGLongitudinalSectionContent GetSelectedObjects()
        {
            // Items are listed by ID, in array order.
            return new FOGLongitudinalSectionObject
            {
                Manholes = Manholes.Where(manhole => manhole.IsSelected).Select(manhole => manhole.ID).ToList(),
                Pipes = Pipes.Where(pipe => pipe.IsSelected).Select(pipe => pipe.ID).ToList()
            };
        }

        public IList<string> GetIdsForChangedManholes()
        {
            return Manholes.GetChangedObjectIds();
        }

        public IList<string> GetIdsForChangedPipes()
        {
            return Pipes.GetChangedObjectIds();
        }

        public IProfileTableRow ConstructTableRow(string settingName, string caption, string unit, RowLinkTarget rowLinkTarget)
        {
            return new ProfileTableRow(settingName, caption, unit, rowLinkTarget);
        }

        /// <summary>
        /// Takes copies of the source's elements; results, table rows and settings are shared.
        /// </summary>
        public void AssignFrom(ILongitudinalProfileDataset sourceDataset)
        {
            AssignCommonFrom(sourceDataset);
            Manholes.Clear();
            // A new element is built from each source element, so edits to the copy stay off the
            // source's elements; the cast lets AddRange take the interface type.
            Manholes.AddRange(sourceDataset.Manholes.Select(manhole => (IManholeObject)new ManholeObject(manhole)));
            Pipes.Clear();
            Pipes.AddRange(sourceDataset.Pipes.Select(pipe => (IPipeObject)new PipeObject(pipe)));
            CrossingPipes.Clear();
            CrossingPipes.AddRange(sourceDataset.CrossingPipes.Select(pipe => (ICrossingPipeObject)new CrossingPipeObject(pipe)));
            RecalculateMaxEnvelope();
        }

        /// <summary>
        /// Shares the source's elements.
        /// </summary>
        public void ShallowAssignFrom(ILongitudinalProfileDataset sourceDataset)
        {
            AssignCommonFrom(sourceDataset);
            Manholes.Clear();
            // Both datasets end up with the same element objects, so selecting or editing one
            // shows in the other.
            Manholes.AddRange(sourceDataset.Manholes);
            Pipes.Clear();
            Pipes.AddRange(sourceDataset.Pipes);
            CrossingPipes.Clear();
            CrossingPipes.AddRange(sourceDataset.CrossingPipes);
            RecalculateMaxEnvelope();
        }

        private void AssignCommonFrom(ILongitudinalProfileDataset sourceDataset)
        {
            StartPosition = sourceDataset.StartPosition;
            LongitudinalSection = sourceDataset.LongitudinalSection;
            LongitudinalPath = sourceDataset.LongitudinalPath;
            ValuesProvider = sourceDataset.ValuesProvider;
            DatasetSettings = sourceDataset.DatasetSettings;
            CommonTableAttributes = sourceDataset.CommonTableAttributes;

            // Ground points are gathered by index and added in one call after clearing.
            GroundLevel.Clear();
            List<IPoint2D> groundPoints = new List<IPoint2D>();
            for (int i = 0; i < sourceDataset.GroundLevel.Count; i++)
                groundPoints.Add(sourceDataset.GroundLevel[i]);
            GroundLevel.AddRange(groundPoints);

            TableRows.Clear();
            foreach (IProfileTableRow row in sourceDataset.TableRows)
                TableRows.Add(row);

            ResultElementSet.Clear();
            // Clearing first keeps earlier results from staying next to the source's.
            ResultElementSet.AddResultElements(sourceDataset.ResultElementSet);
        }

        public virtual ILongitudinalProfileDataset Clone()
        {
            // Subclasses override CreateCompatibleInstance so that a clone has their dataset type;
            // AssignFrom then fills it.
            ILongitudinalProfileDataset clone = CreateCompatibleInstance();
            clone.AssignFrom(this);
            return clone;
        }

        public virtual ILongitudinalProfileDataset ShallowClone()
        {
            ILongitudinalProfileDataset copy = CreateCompatibleInstance();
            copy.ShallowAssignFrom(this);
            return copy;
        }

        protected virtual ILongitudinalProfileDataset CreateCompatibleInstance()
        {
            return new LongitudinalProfileDataset();
        }

        /// <summary>
        /// The table rows of a page layout replace the rows of the screen.
        /// </summary>
        public void ConvertToLayoutDataset()
        {
            // Only the table attributes change; the elements and results stay as they are.
            CommonTableAttributes = ConstructLayoutTableRowDescriptions();
        }

        protected virtual ILongitudinalProfileTableAttributes ConstructLayoutTableRowDescriptions()
        {
            return new ProfileTableRowDescriptions();
        }

        #endregion
    }
}
