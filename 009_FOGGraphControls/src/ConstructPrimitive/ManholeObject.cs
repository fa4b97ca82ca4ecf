#region Usings

using System;

using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;

using ESRI.ArcGIS.Geometry;
using FOG.Common;

#endregion

namespace FOG.GraphControls.ConstructPrimitive
{
	///<summary>Represents an element of manhole array class.</summary>
	public class ManholeObject: ConstructObject, IManholeObject
	{
		#region Fields

		/// <summary>
		/// Committed levels; null means the level is not known and is never counted as measured.
		/// </summary>
		private double? m_topLevel;
		private double? m_bottomLevel;

		private bool m_topLevelMeasured;
        private bool m_bottomLevelMeasured;

        private bool m_isChanged;

        /// <summary>
        /// Pending edit values, kept equal to the committed ones while no edit is in progress so
        /// that rollback and extent code can read them either way.
        /// </summary>
        private double? m_changedTopLevel;
        private double? m_changedBottomLevel;
        
        private bool m_changedTopLevelMeasured;
        private bool m_changedBottomLevelMeasured;

		#endregion Fields

        #region Constructors

        /// <summary>
        /// Copies levels, flags, pipes and structures from another manhole; a null source leaves a
        /// manhole with empty pipe and structure arrays and default levels.
        /// </summary>
        public ManholeObject(IManholeObject manholeObject)
            : this()
        {
            if (manholeObject != null)
            {
				Set(manholeObject.OID, manholeObject.ID, manholeObject.GeographicCoordinate,
						manholeObject.TopLevel, manholeObject.BottomLevel,
						manholeObject.TopLevelMeasured, manholeObject.BottomLevelMeasured, manholeObject.IsStructure);
				
                // Pipes are re-created with this instance as parent rather than sharing the
                // source's pipe objects.
                PipesInManhole.CopyFrom(manholeObject.PipesInManhole);
				// The structures array is shared with the source, not copied.
				this.Structures = manholeObject.Structures;
            }
        }

        /// <summary>
        /// Every public constructor chains here so the pipe and structure arrays are never null.
        /// </summary>
        private ManholeObject()
        {
            PipesInManhole = new PipeInManholeArray(this);
			Structures = new NetworkStructuresArray();
        }

		private ManholeObject(int oid, string id, IPoint2D geographicCoordinate,
				double topLevel, double bottomLevel,
				bool topLevelMeasured, bool bottomLevelMeasured, bool isStructure)
			: this()
		{
			this.Set(oid, id, geographicCoordinate,
				topLevel, bottomLevel,
				topLevelMeasured, bottomLevelMeasured, isStructure);
		}

		public ManholeObject(int oid, string id)
			: this(oid, id, new Point2D(0, 0),
				0, 0,
				false, false, false)
		{}

        #endregion Constructors

        #region Properties

        public int OID { get; set; }

		/// <summary>
		/// Gets or sets node's geographic coordinate.
		/// </summary>
		public IPoint2D GeographicCoordinate { get; set; }

		/// <summary>
		/// Gets structures which are located on a network in manhole.
		/// </summary>
		public IFogNetworkPathStructureArray Structures { get; private set; }

		/// <summary>
		/// Gets or sets associated textual graphical element.
		/// </summary>
		public IGeometry AssociatedGeometry { get; set; }

        /// <summary>
        /// Gets or sets top level of manhole.
        /// </summary>
        public double? TopLevel
        {
			get
			{
				return m_topLevel;
			} 
			set
			{
				// While an edit is pending the pending value is left alone, so setting the
				// committed level does not discard the user's edit.
				m_topLevel = value;
				
                if (!m_isChanged)
                    m_changedTopLevel = m_topLevel;

				// Clearing a level also clears its measured flag, both committed and pending.
				SynchronizeMeasuredStates();
			}
        }

        /// <summary>
        /// Gets or sets bottom level of manhole.
        /// </summary>
        public double? BottomLevel
        {
			get
			{
				return m_bottomLevel;
			}
			set
			{
				m_bottomLevel = value;

                if (!m_isChanged)
                    m_changedBottomLevel = m_bottomLevel;

				SynchronizeMeasuredStates();
			}
        }

        /// <summary>
        /// Gets or sets value which indicates that manholes top level was measured. 
        /// </summary>
        public bool TopLevelMeasured
        {
			get
			{
				return m_topLevelMeasured;
			}
			set
			{
				m_topLevelMeasured = value;
				
				if (!m_isChanged)
					m_changedTopLevelMeasured = m_topLevelMeasured;

                SynchronizeMeasuredStates();
			}
        }

        /// <summary>
        /// Gets or sets value which indicates that manholes bottom level was measured. 
        /// </summary>
        public bool BottomLevelMeasured
        {
			get
			{
				return m_bottomLevelMeasured;
			} 
			set
			{
				m_bottomLevelMeasured = value;
				
				if (!m_isChanged)
					m_changedBottomLevelMeasured = m_bottomLevelMeasured;

				SynchronizeMeasuredStates();
			}
        }

        /// <summary>
        /// Gets or sets Fix Up coordinate for X axis on current graphic state.
        /// </summary>
        public double FixUpX { get; set; }

        #region IChangableObject members

        /// <summary>
        /// Gets value which indicates that given object was modified (it is in editing process).
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return m_isChanged;
            }
        }

        /// <summary>
        /// Gets or sets new top level value.
        /// </summary>
        public double? ChangedTopLevel
        {
            get
            {
                return m_changedTopLevel;
            }
            set
            {
                // Setting the same value as the committed level does not start an edit; any other
                // value, including null, marks the object as changed.
                if (m_topLevel != value)
                {
                    m_changedTopLevel = value;
                    m_isChanged = true;

                    SynchronizeMeasuredStates();
                }
                else
                    RallbackTopLevel();
            }
        }

        /// <summary>
        /// Gets or sets new bottom level value.
        /// </summary>
        public double? ChangedBottomLevel
        {
            get
            {
                return m_changedBottomLevel;
            }
            set
            {
                if (m_bottomLevel != value)
                {
                    m_changedBottomLevel = value;
                    m_isChanged = true;
                    
                    SynchronizeMeasuredStates();
                }
                else
                    RallbackBottomLevel();
            }
        }

        public bool ChangedTopLevelMeasured
		{
			// Pending measured flags have no setter; they follow the committed flags and are only
			// forced to false when the pending level is null.
			get
			{
				return m_changedTopLevelMeasured;
			}
		}

        public bool ChangedBottomLevelMeasured
		{
			get
			{
				return m_changedBottomLevelMeasured;
			}
		}
        #endregion IChangableObject members

        public IPipeInManholeArray PipesInManhole { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets changed top level values back to their default values.
        /// </summary>
        public void RallbackTopLevel()
        {
            m_changedTopLevel = m_topLevel;
            m_changedTopLevelMeasured = m_topLevelMeasured;
        }

        /// <summary>
		/// Sets changed bottom level values back to their default values.
		/// </summary>
		public void RallbackBottomLevel()
		{
			m_changedBottomLevel= m_bottomLevel;
			m_changedBottomLevelMeasured = m_bottomLevelMeasured;
		}

		/// <summary>
		/// Sets default values for modified objects properties.
		/// </summary>
		private void SetDefaultChanges()
		{
			m_changedTopLevel = m_topLevel;
			m_changedBottomLevel = m_bottomLevel;

			m_changedTopLevelMeasured = m_topLevelMeasured;
			m_changedBottomLevelMeasured = m_bottomLevelMeasured;
		}

		private void SetNewChanges()
		{
			m_topLevel = m_changedTopLevel;
			m_bottomLevel = m_changedBottomLevel;

			m_topLevelMeasured = m_changedTopLevelMeasured;
			m_bottomLevelMeasured = m_changedBottomLevelMeasured;
		}

        #region IChangableObject members

        /// <summary>
        /// Accept all changes.
        /// </summary>
        /// <returns>Returns true if successfuly; otherwise - false.</returns>
        public bool AcceptChanges()
        {
            // Returns false when nothing is pending, so a caller cannot tell "nothing to accept"
            // from a failure.
            try
            {
                // Pending values are copied over the committed ones and then become the base for
                // the next edit.
                if (m_isChanged)
                {
                    SetNewChanges();
                    m_isChanged = false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decline all changes.
        /// </summary>
        /// <returns>Returns true if successfuly; otherwise - false.</returns>
        public bool DeclineChanges()
        {
            // Always succeeds unless an exception is thrown, even when nothing was pending.
            try
            {
                SetDefaultChanges();
                m_isChanged = false;
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion IChangableObject members

		/// <summary>
		/// Gets upper limit of line segment which was before modification.
		/// </summary>
		public double TopLevelMax
		{
			get
			{
                // A missing level falls back to the edge of MaxEnvelope, so the segment is drawn
                // to the graph boundary.
                return TopLevel ?? MaxEnvelope.MaxY;
			}
		}

		/// <summary>
		/// Gets lower limit of line segment which was before modification.
		/// </summary>
		public double BottomLevelMin
		{
			get
			{
                return BottomLevel ?? MaxEnvelope.MinY;
			}
		}

		/// <summary>
		/// Gets new upper limit of line segment.
		/// </summary>
		public double ChangedTopLevelMax
		{
			get
			{
                return ChangedTopLevel ?? MaxEnvelope.MaxY;
			}
		}

		/// <summary>
		/// Gets new lower limit of line segment.
		/// </summary>
		public double ChangedBottomLevelMin
		{
			get
			{
                return ChangedBottomLevel ?? MaxEnvelope.MinY;
			}
		}

		/// <summary>
		/// Sets all parameters of manhole element.
		/// </summary>
		public void Set(int oid, string id, IPoint2D geographicCoordinate,
				double? topLevel, double? bottomLevel,
				bool topLevelMeasured, bool bottomLevelMeasured, bool iStructure)
		{
			OID = oid;
			GeographicCoordinate = geographicCoordinate;
			// Order matters: levels are set before the measured flags, because setting a null
			// level forces its flag to false and would overwrite a flag set earlier.
			Set(id, topLevel, bottomLevel, topLevelMeasured, bottomLevelMeasured, iStructure);
		}

		/// <summary>
		/// Sets all parameters of manhole element.
		/// </summary>
		public void Set(string id, double? topLevel, double? bottomLevel,
				bool topLevelMeasured, bool bottomLevelMeasured, bool isStructure)
		{
			ID = id;
			TopLevel = topLevel;
			BottomLevel = bottomLevel;
			TopLevelMeasured = topLevelMeasured;
			BottomLevelMeasured = bottomLevelMeasured;
			IsStructure = isStructure;
		}

		/// <summary>
		/// Recognizes if manhole is placed on a structure.
		/// </summary>
		public bool IsStructure { get; set; }

        /// <summary>
        /// Gets the extent of element in Graphs work space.
        /// </summary>
        /// <returns>Extent of element in Graphs work space or <c>null</c> if it does not have an extent.</returns>
        public override IDomain2D GetElementExtent()
        {
            // Builds a zero-width extent at FixUpX spanning every known level; with no levels it
            // stays null and only structure extent could add to it.
            IDomain2D elementExtent = null;
            try
            {
                if (TopLevel.HasValue)
                    elementExtent = new Domain2D(FixUpX, TopLevel.Value, 0, 0);

                if (BottomLevel.HasValue)
                {
                    if (elementExtent != null)
                        elementExtent.UnionWith(FixUpX, BottomLevel.Value);
                    else
                        elementExtent = new Domain2D(FixUpX, BottomLevel.Value, 0, 0);
                }

                // Pending levels are included only while editing, so the extent covers both the
                // old and new positions of the manhole.
                if (IsChanged)
                {
                    if (ChangedTopLevel.HasValue)
                    {
                        if (elementExtent != null)
                            elementExtent.UnionWith(FixUpX, ChangedTopLevel.Value);
                        else
                            elementExtent = new Domain2D(FixUpX, ChangedTopLevel.Value, 0, 0);
                    }

                    if (ChangedBottomLevel.HasValue)
                    {
                        if (elementExtent != null)
                            elementExtent.UnionWith(FixUpX, ChangedBottomLevel.Value);
                        else
                            elementExtent = new Domain2D(FixUpX, ChangedBottomLevel.Value, 0, 0);
                    }
                }

                // If no level is known the extent is still null here; a structure extent then
                // makes UnionWith throw, and the catch returns null.
                AddStructureSpecificVerticalExtent(elementExtent);
                
                return elementExtent;
            }
			catch(Exception)
            {
                return null;
            }
        }

        private void AddStructureSpecificVerticalExtent(IDomain2D elementExtent)
        {
            if (Structures != null)
            {
                // Structures is assumed to also implement IStructureArray; otherwise the cast
                // throws and the extent becomes null.
                IDomain1D structureExtent = ((IStructureArray)Structures).GetElementVerticalExtent();

                if (structureExtent != null)
                {
                    elementExtent.UnionWith(FixUpX, structureExtent.MinX);
                    elementExtent.UnionWith(FixUpX, structureExtent.MaxX);
                }
            }
        }

		/// <summary>
		/// Synchronizes states of measured nodes.
		/// </summary>
		private void SynchronizeMeasuredStates()
		{
			// Keeps the rule that a level without a value cannot be measured.
			if (!m_topLevel.HasValue)
				m_topLevelMeasured = false;
			if (!m_bottomLevel.HasValue)
				m_bottomLevelMeasured = false;

			if (!m_changedTopLevel.HasValue)
				m_changedTopLevelMeasured = false;
			if (!m_changedBottomLevel.HasValue)
				m_changedBottomLevelMeasured = false;
		}
        
		/// <summary>
		/// Gets the distance between the current instance and given point.
		/// </summary>
		/// <param name="point2D">Point for measuring the distance to it.</param>
		/// <returns>The distance between the current instance and given point.</returns>
		public override double GetDistance(IPoint2D point2D)
		{
			try
			{
				// Only the horizontal offset counts; a manhole is a vertical line on the profile,
				// so Y is ignored. A null point returns double.MaxValue through the catch.
				return Math.Abs(FixUpX - point2D.X);
			}
			catch(Exception)
			{
				return double.MaxValue;
			}
		}
		/// <summary>
		/// Gets the distance between the current instance and given domain.
		/// </summary>
		/// <param name="domain2D">Domain for measuring the distance to it.</param>
		/// <returns>The distance between the current instance and given domain.</returns>
		public override double GetDistance(IDomain2D domain2D)
		{
			if (domain2D != null)
			{				
				// Tests only the X position by using the domain's own middle Y, so any domain
				// spanning FixUpX horizontally gives distance 0.
				if (domain2D.Contains(FixUpX, domain2D.MiddleY))
				{
					return 0;
				}

				// Distance to the nearer vertical edge, e.g. FixUpX 10 and domain X 12..20 gives
				// 2.
				return Math.Min(Math.Abs(FixUpX - domain2D.MinX), Math.Abs(FixUpX - domain2D.MaxX));
			}

			return double.MaxValue;
		}
		#endregion Methods
	}
}
