/*
 * Models one pipe in a longitudinal profile: its length, diameter, roughness, the levels and
 * measured flags at both ends, and where along the X axis it is drawn. Each of height, from/to
 * level and from/to measured flag has a committed value and a pending *Changed copy. While no edit
 * is pending, the committed setters mirror into the copy. The *Changed setters raise m_isChanged,
 * and AcceptChanges then copies pending values to committed, while DeclineChanges copies committed
 * back to pending. The stored level may refer to the crown, axis or invert depending on
 * AssignmentType, and the Delta properties convert it. Extents, distances and interpolation use
 * FixUpX to FixUpX + Length as the pipe's horizontal span.
 */
using System;
using System.Linq;
using System.Diagnostics;

namespace FOG.GraphControls.ConstructPrimitive
{
  using FOG.Interfaces;
  using ESRI.ArcGIS.Geometry;

  /// <summary>
  /// Summary description for PipeObject.
  /// </summary>
  public class PipeObject : ConstructObject, IPipeObject
  {
    double m_height;
    /// <summary>
    /// Null means the end has no level. Drawing then falls back on the inherited MaxEnvelope.MinY,
    /// and the measured flag for that end is forced false.
    /// </summary>
    double? m_fromLevel;
    bool m_fromLevelMeasured;

    double? m_toLevel;
    bool m_toLevelMeasured;

    #region Create object
    /// <summary>
    /// Copies the pipe's scalar values, then takes the source's Structures instance itself, so both
    /// pipes share one array. FixUpX, geometry, slope, type, the structure flag and orientation are
    /// not copied, and any pending edit of the source is dropped because the new pipe starts with
    /// pending equal to committed.
    /// </summary>
    public PipeObject(IPipeObject pipe)
      : this(pipe.OID,
      pipe.ID,
      pipe.FromManholeID,
      pipe.ToManholeID,
      pipe.Length,
      pipe.Height,
      pipe.Roughness,
      pipe.FromLevel,
      pipe.ToLevel,
      pipe.FromLevelMeasured,
      pipe.ToLevelMeasured,
      pipe.AssignmentType,
      pipe.FromGeometryAngle,
      pipe.ToGeometryAngle
      )
    {
      Structures = pipe.Structures;
    }

    /// <summary>
    /// Properties are assigned while m_isChanged is still false, so each setter mirrors into its
    /// pending copy. Levels are set before the measured flags, so a flag passed as true for a null
    /// level ends false. SetDefaultChanges then aligns every pending value once more.
    /// </summary>
    private PipeObject(int oid, string id, string fromManholeID, string toManholeID, double length,
      double height, double roughness,
      double? fromLevel, double? toLevel, bool fromLevelMeasured, bool toLevelMeasured,
      PipeLevelLocationType assignmentType, double fromAngle, double toAngle)
    {
      OID = oid;
      ID = id;
      Length = length;
      Height = height;
      Roughness = roughness;
      FromLevel = fromLevel;
      ToLevel = toLevel;
      FromManholeID = fromManholeID;
      ToManholeID = toManholeID;
      FromLevelMeasured = fromLevelMeasured;
      ToLevelMeasured = toLevelMeasured;
      IsReverseOrientation = false;

      AssignmentType = assignmentType;

      FromGeometryAngle = fromAngle;
      ToGeometryAngle = toAngle;

      Structures = new NetworkStructuresArray();

      SetDefaultChanges();
    }

    /// <summary>
    /// Levels passed as 0 are non-null, so a pipe built this way has levels at 0 rather than no
    /// level.
    /// </summary>
    private PipeObject(int oid, string id, string fromManholeID, string toManholeID, double length,
      double height, double roughness, PipeLevelLocationType assignmentType)
      : this(oid, id, fromManholeID, toManholeID, length, height, roughness, 0, 0d, false, false,
      assignmentType, 0d, 0d)
    {
    }

    /// <summary>
    /// Gives a pipe with empty manhole IDs, zero length, height and roughness, axis-based levels at
    /// 0, and no measured flags.
    /// </summary>
    public PipeObject(int oid, string id)
      : this(oid, id, string.Empty, string.Empty, 0d, 0d, 0d, PipeLevelLocationType.Center)
    {
    }
    #endregion

    public int OID { get; set; }
    public double Length { get; set; }

    /// <summary>
    /// X-координата начала трубы
    /// </summary>
    public double FixUpX { get; set; }

    public IFogNetworkPathStructureArray Structures { get; private set; }
    public IGeometry AssociatedGeometry { get; set; }

    /// <summary>
    /// Проверка обратной оринтации трубы при добавлении графических свойств
    /// </summary>
    public bool IsPipeDigitizedAgainstLogicalDirection { get; set; }

    /// <summary>
    /// Диаметр трубы
    /// </summary>
    public double Height
    {
      // Mirrors into the pending copy only while no edit is pending, so an in-progress
      // HeightChanged survives a direct Height write.
      get { return m_height; }
      set
      {
        m_height = value;

        if (!m_isChanged)
          m_heightChanged = m_height;
      }
    }
    /// <summary>
    /// Шероховатость стенок труб
    /// </summary>
    public double Roughness { get; set; }

    public double? FromLevel
    {
      get { return m_fromLevel; }
      set
      {
        m_fromLevel = value;

        if (!m_isChanged)
          m_fromLevelChanged = m_fromLevel;
      }
    }
    public double FromGeometryAngle { get; set; }
    /// <summary>
    /// SynchronizeMeasuredStates runs after the store, so setting true while FromLevel is null
    /// leaves the flag false.
    /// </summary>
    public bool FromLevelMeasured
    {
      get { return m_fromLevelMeasured; }
      set
      {
        m_fromLevelMeasured = value;

        if (!m_isChanged)
          m_fromLevelMeasuredChanged = m_fromLevelMeasured;

        SynchronizeMeasuredStates();
      }
    }


    public double? ToLevel
    {
      get { return m_toLevel; }
      set
      {
        m_toLevel = value;

        if (!m_isChanged)
          m_toLevelChanged = m_toLevel;

        SynchronizeMeasuredStates();
      }
    }

    public double ToGeometryAngle { get; set; }
    public bool ToLevelMeasured
    {
      get { return m_toLevelMeasured; }
      set
      {
        m_toLevelMeasured = value;

        if (!m_isChanged)
          m_toLevelMeasuredChanged = m_toLevelMeasured;

        SynchronizeMeasuredStates();
      }
    }


    public double? Slope { get; set; }

    /// <summary>
    /// Тип трубы (не используется)
    /// </summary>
    public string Type { get; set; }
    public bool IsStructure { get; set; }

    public PipeLevelLocationType AssignmentType { get; set; }

    /// <summary>
    /// Начальный оголовок
    /// </summary>
    public string FromManholeID { get; set; }
    /// <summary>
    /// Конечный оголовок
    /// </summary>
    public string ToManholeID { get; set; }
    public bool IsReverseOrientation { get; private set; }


    /// <summary>
    /// Set only by the *Changed setters when they store a value that differs from the committed
    /// one. It stops committed setters from overwriting pending edits.
    /// </summary>
    bool m_isChanged;
    /// <summary>
    /// Writing true has no effect. Writing false discards pending values exactly as DeclineChanges
    /// does.
    /// </summary>
    public bool IsChanged
    {
      get
      {
        return m_isChanged;
      }
      set
      {
        if (!value)
        {
          SetDefaultChanges();
          m_isChanged = false;
        }
      }
    }

    double m_heightChanged;
    public double HeightChanged
    {
      get
      {
        return m_heightChanged;
      }
      set
      {
        // Writing the value already committed records no change, and sets an earlier pending
        // value back to it.
        if (m_height != value)
        {
          m_heightChanged = value;
          m_isChanged = true;
        }
        else
          m_heightChanged = m_height;
      }
    }


    double? m_fromLevelChanged;
    public double? FromLevelChanged
    {
      get
      {
        return m_fromLevelChanged;
      }
      set
      {
        // The lifted != treats null as equal to null and unequal to any number. Writing the
        // committed value resets the pending copy but leaves m_isChanged as it is, so other
        // pending edits still count.
        if (m_fromLevel != value)
        {
          m_fromLevelChanged = value;
          m_isChanged = true;
          SynchronizeMeasuredStates();
        }
        else
        {
          m_fromLevelChanged = m_fromLevel;
          SynchronizeMeasuredStates();
        }
      }
    }

    bool m_fromLevelMeasuredChanged;
    public bool FromLevelMeasuredChanged
    {
      get
      {
        return m_fromLevelMeasuredChanged;
      }
      set
      {
        // Unlike the level setters, writing the committed value again leaves an earlier pending
        // flag in place. A true flag is forced back to false if the pending level is null.
        if (m_fromLevelMeasured != value)
        {
          m_fromLevelMeasuredChanged = value;
          m_isChanged = true;
          SynchronizeMeasuredStates();
        }
      }
    }

    double? m_toLevelChanged;
    public double? ToLevelChanged
    {
      get
      {
        return m_toLevelChanged;
      }
      set
      {
        if (m_toLevel != value)
        {
          m_toLevelChanged = value;
          m_isChanged = true;
          SynchronizeMeasuredStates();
        }
        else
        {
          m_toLevelChanged = m_toLevel;
          SynchronizeMeasuredStates();
        }
      }
    }

    bool m_toLevelMeasuredChanged;
    public bool ToLevelMeasuredChanged
    {
      get
      {
        return m_toLevelMeasuredChanged;
      }
      set
      {
        if (m_toLevelMeasured != value)
        {
          m_toLevelMeasuredChanged = value;
          m_isChanged = true;
          SynchronizeMeasuredStates();
        }
      }
    }

    /// <summary>
    /// Resets only the To end's pending level and flag. m_isChanged stays set, so a later
    /// AcceptChanges still applies pending height and From values.
    /// </summary>
    public void RallbackToLevel()
    {
      m_toLevelChanged = m_toLevel;
      m_toLevelMeasuredChanged = m_toLevelMeasured;
    }

    public void RallbackFromLevel()
    {
      m_fromLevelChanged = m_fromLevel;
      m_fromLevelMeasuredChanged = m_fromLevelMeasured;
    }

    private void SetDefaultChanges()
    {
      m_heightChanged = m_height;
      m_fromLevelChanged = m_fromLevel;
      m_fromLevelMeasuredChanged = m_fromLevelMeasured;
      m_toLevelChanged = m_toLevel;
      m_toLevelMeasuredChanged = m_toLevelMeasured;
    }

    /// <summary>
    /// Writes the backing fields directly, so no mirroring or measured-flag synchronization runs
    /// during the copy.
    /// </summary>
    private void SetNewChanges()
    {
      m_height = m_heightChanged;
      m_fromLevel = m_fromLevelChanged;
      m_fromLevelMeasured = m_fromLevelMeasuredChanged;
      m_toLevel = m_toLevelChanged;
      m_toLevelMeasured = m_toLevelMeasuredChanged;
    }

    /// <summary>
    /// Returns false and changes nothing when no edit is pending. A pending value equal to the
    /// committed one still counts once m_isChanged is set.
    /// </summary>
    public bool AcceptChanges()
    {
      if (m_isChanged)
      {
        SetNewChanges();
        m_isChanged = false;

        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Always reports success, whether or not anything was pending.
    /// </summary>
    public bool DeclineChanges()
    {
      SetDefaultChanges();
      m_isChanged = false;

      return true;
    }


    /// <summary>
    /// Следующая координата Х трубы.
    /// То есть X-координата конца трубы
    /// </summary>
    public double FixUpNextX
    {
      get
      {
        return FixUpX + Length;
      }
    }

    #region Levels assignment

    /// <summary>
    /// Offset from the stored level to the crown. Example: Height 0.6 gives 0.6 for a level at the
    /// invert (Bottom), 0.3 at the pipe axis, 0 at the crown (Top).
    /// </summary>
    public double DeltaTop
    {
      get
      {
        double ret = 0;
        switch (AssignmentType)
        {
          case PipeLevelLocationType.Top:
            ret = 0.0;
            break;
          case PipeLevelLocationType.Center:
            ret = Height / 2.0;
            break;
          case PipeLevelLocationType.Bottom:
            ret = Height;
            break;
          // A value outside the three cases asserts in debug builds and yields an offset of 0
          // otherwise.
          default:
            Debug.Assert(false, "Undefined PipeLevelLocationType");
            break;
        }
        return ret;
      }
    }

    /// <summary>
    /// Offset from the stored level to the invert. Example: Height 0.6 gives 0 for a level at the
    /// invert (Bottom), -0.3 at the pipe axis, -0.6 at the crown (Top).
    /// </summary>
    public double DeltaBottom
    {
      get
      {
        double ret = 0;
        switch (AssignmentType)
        {
          case PipeLevelLocationType.Top:
            ret = -Height;
            break;
          case PipeLevelLocationType.Center:
            ret = -Height / 2.0;
            break;
          case PipeLevelLocationType.Bottom:
            ret = 0.0;
            break;
          default:
            Debug.Assert(false, "Undefined PipeLevelLocationType");
            break;
        }
        return ret;
      }

    }

    public double FromLevelTop
    {
      get
      {
        // Without a level, the crown sits one height above the inherited MaxEnvelope.MinY.
        if (FromLevel.HasValue)
          return FromLevel.Value + DeltaTop;
        else
          return MaxEnvelope.MinY + Height;
      }
      // Stores the level that makes the getter return this value. For a Center pipe of Height 0.6,
      // writing 10.3 stores 10.0. The write goes through FromLevel, so it also reaches the pending
      // copy when no edit is pending.
      set { FromLevel = value - DeltaTop; }
    }

    public double FromLevelBottom
    {
      get
      {
        if (FromLevel.HasValue)
          return FromLevel.Value + DeltaBottom;
        else
          return MaxEnvelope.MinY;
      }
      // For a Top pipe of Height 0.6, writing an invert of 9.4 stores 10.0.
      set { FromLevel = value - DeltaBottom; }
    }

    public double ToLevelTop
    {
      get
      {
        if (ToLevel.HasValue)
          return ToLevel.Value + DeltaTop;
        else
          return MaxEnvelope.MinY + Height;
      }
      set { ToLevel = value - DeltaTop; }
    }

    public double ToLevelBottom
    {
      get
      {
        if (ToLevel.HasValue)
          return ToLevel.Value + DeltaBottom;
        else
          return MaxEnvelope.MinY;
      }
      set { ToLevel = value - DeltaBottom; }
    }
    #endregion

    #region Levels changes
    /// <summary>
    /// Same offsets as DeltaTop but from the pending height, so an edited diameter is reflected
    /// before it is accepted.
    /// </summary>
    public double DeltaTopChanged
    {
      get
      {
        double ret = 0;
        switch (AssignmentType)
        {
          case PipeLevelLocationType.Top:
            ret = 0.0;
            break;
          case PipeLevelLocationType.Center:
            ret = HeightChanged / 2.0;
            break;
          case PipeLevelLocationType.Bottom:
            ret = HeightChanged;
            break;
          default:
            Debug.Assert(false, "Undefined PipeLevelLocationType");
            break;
        }
        return ret;
      }
    }

    public double DeltaBottomChanged
    {
      get
      {
        double ret = 0;
        switch (AssignmentType)
        {
          case PipeLevelLocationType.Top:
            ret = -HeightChanged;
            break;
          case PipeLevelLocationType.Center:
            ret = -HeightChanged / 2.0;
            break;
          case PipeLevelLocationType.Bottom:
            ret = 0.0;
            break;
          default:
            Debug.Assert(false, "Undefined PipeLevelLocationType");
            break;
        }
        return ret;
      }
    }

    public double FromLevelTopChanged
    {
      get
      {
        if (FromLevelChanged.HasValue)
          return FromLevelChanged.Value + DeltaTopChanged;
        else
          return MaxEnvelope.MinY + HeightChanged;
      }
      // Goes through FromLevelChanged, so a differing value marks the pipe as changed.
      set { FromLevelChanged = value - DeltaTopChanged; }
    }

    public double FromLevelBottomChanged
    {
      get
      {
        if (FromLevelChanged.HasValue)
          return FromLevelChanged.Value + DeltaBottomChanged;
        else
          return MaxEnvelope.MinY;
      }
      set { FromLevelChanged = value - DeltaBottomChanged; }
    }

    public double ToLevelTopChanged
    {
      get
      {
        if (ToLevelChanged.HasValue)
          return ToLevelChanged.Value + DeltaTopChanged;
        else
          return MaxEnvelope.MinY + HeightChanged;
      }
      set { ToLevelChanged = value - DeltaTopChanged; }
    }

    public double ToLevelBottomChanged
    {
      get
      {
        if (ToLevelChanged.HasValue)
          return ToLevelChanged.Value + DeltaBottomChanged;
        else
          return MaxEnvelope.MinY;
      }
      set { ToLevelChanged = value - DeltaBottomChanged; }
    }
    #endregion

    /// <summary>
    /// toLevelStatus is forwarded as the To end's measured flag. AssignmentType is not touched.
    /// </summary>
    public void Set(int oid, string id, string fromManholeID, string toManholeID, double length,
      double height, double roughness, double? fromLevel, double? toLevel, bool fromLevelMeasured,
      bool toLevelStatus, double fromAngle, double toAngle)
    {
      OID = oid;

      FromManholeID = fromManholeID;
      ToManholeID = toManholeID;
      Set(id, length, height, roughness, fromLevel, toLevel, fromLevelMeasured, toLevelStatus, fromAngle, toAngle);
    }

    /// <summary>
    /// Uses the public setters, so mirroring into pending values and measured-flag synchronization
    /// apply. Levels are set before flags, so each flag is checked against the new level.
    /// </summary>
    public void Set(string id, double length, double height, double roughness,
    double? fromLevel, double? toLevel, bool fromLevelMeasured,
    bool toLevelMeasured, double fromAngle, double toAngle)
    {
      ID = id;

      Length = length;
      Height = height;

      Roughness = roughness;

      FromLevel = fromLevel;
      ToLevel = toLevel;

      FromLevelMeasured = fromLevelMeasured;
      ToLevelMeasured = toLevelMeasured;

      FromGeometryAngle = fromAngle;
      ToGeometryAngle = toAngle;
    }

    /// <summary>
    /// Swaps the ends in both the committed and pending fields directly, so a pending edit stays
    /// with its end, and m_isChanged, height and length are unchanged. Calling it twice restores
    /// the original state.
    /// </summary>
    public void InvertOrientation()
    {
      IsReverseOrientation = !IsReverseOrientation;

      string manId = ToManholeID;
      ToManholeID = FromManholeID;
      FromManholeID = manId;

      double? level = m_toLevel;
      m_toLevel = m_fromLevel;
      m_fromLevel = level;

      double angle = ToGeometryAngle;
      ToGeometryAngle = FromGeometryAngle;
      FromGeometryAngle = angle;

      bool levelMeasured = m_toLevelMeasured;
      m_toLevelMeasured = m_fromLevelMeasured;
      m_fromLevelMeasured = levelMeasured;

      level = m_toLevelChanged;
      m_toLevelChanged = m_fromLevelChanged;
      m_fromLevelChanged = level;

      levelMeasured = m_toLevelMeasuredChanged;
      m_toLevelMeasuredChanged = m_fromLevelMeasuredChanged;
      m_fromLevelMeasuredChanged = levelMeasured;
    }

    /// <summary>
    /// Builds a box from the crown and invert at X = FixUpX for the From end and X = FixUpNextX for
    /// the To end, adding the pending levels only while an edit is pending. Example: FixUpX 0,
    /// Length 50, Center, Height 0.6, FromLevel 10 adds (0, 10.3) and (0, 9.7). An end with a null
    /// level adds nothing.
    /// </summary>
    public override IDomain2D GetElementExtent()
    {
      try
      {
        IDomain2D elementExtent = null;

        if (FromLevel.HasValue)
        {
          elementExtent = new FOG.GraphControls.CoordinatePrimitive.Domain2D(FixUpX, FromLevelTop);
          elementExtent.UnionWith(FixUpX, FromLevelBottom);
        }
        if (ToLevel.HasValue)
        {
          if (elementExtent != null)
          {
            elementExtent.UnionWith(FixUpNextX, ToLevelTop);
            elementExtent.UnionWith(FixUpNextX, ToLevelBottom);
          }
          else
          {
            elementExtent = new FOG.GraphControls.CoordinatePrimitive.Domain2D(FixUpNextX, ToLevelTop);
            elementExtent.UnionWith(FixUpNextX, ToLevelBottom);
          }
        }
        if (IsChanged)
        {
          if (FromLevelChanged.HasValue)
          {
            if (elementExtent != null)
            {
              elementExtent.UnionWith(FixUpX, FromLevelTopChanged);
              elementExtent.UnionWith(FixUpX, FromLevelBottomChanged);
            }
            else
            {
              elementExtent = new FOG.GraphControls.CoordinatePrimitive.Domain2D(FixUpX, FromLevelTopChanged);
              elementExtent.UnionWith(FixUpX, FromLevelBottomChanged);
            }
          }
          if (ToLevelChanged.HasValue)
          {
            if (elementExtent != null)
            {
              elementExtent.UnionWith(FixUpNextX, ToLevelTopChanged);
              elementExtent.UnionWith(FixUpNextX, ToLevelBottomChanged);
            }
            else
            {
              elementExtent = new FOG.GraphControls.CoordinatePrimitive.Domain2D(FixUpNextX, ToLevelTopChanged);
              elementExtent.UnionWith(FixUpNextX, ToLevelBottomChanged);
            }
          }
        }
        // If no level produced a box, elementExtent is still null here. Any exception in this
        // method, including from the structures array, makes the method return null.
        AddStructureSpecificVerticalExtent(elementExtent);

        return elementExtent;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Widens the box vertically at FixUpX, using the structure extent's MinX and MaxX as heights.
    /// The cast to IStructureArray fails for an array that does not implement it.
    /// </summary>
    private void AddStructureSpecificVerticalExtent(IDomain2D elementExtent)
    {
      if (Structures != null)
      {
        IDomain1D structureVerticalExtent = ((IStructureArray)Structures).GetElementVerticalExtent();
        if (structureVerticalExtent != null)
        {
          elementExtent.UnionWith(FixUpX, structureVerticalExtent.MinX);
          elementExtent.UnionWith(FixUpX, structureVerticalExtent.MaxX);
        }
      }
    }

    /// <summary>
    /// Keeps the rule that a measured flag is false whenever its level is null, for both committed
    /// and pending values.
    /// </summary>
    private void SynchronizeMeasuredStates()
    {
      if (m_fromLevel == null)
        m_fromLevelMeasured = false;
      if (m_toLevel == null)
        m_toLevelMeasured = false;

      if (m_fromLevelChanged == null)
        m_fromLevelMeasuredChanged = false;
      if (m_toLevelChanged == null)
        m_toLevelMeasuredChanged = false;
    }

    /// <summary>
    /// Measures only horizontally, giving 0 anywhere over the pipe's span. With FixUpX 100 and
    /// Length 20, X 95 gives 5, and X 130 gives 10. Any exception gives Double.MaxValue.
    /// </summary>
    public override double GetDistance(IPoint2D point2D)
    {
      try
      {
        if (point2D.X < FixUpX)
          return Math.Abs(FixUpX - point2D.X);
        else if (point2D.X > FixUpNextX)
          return Math.Abs(point2D.X - FixUpNextX);
        else
          return 0;
      }
      catch
      {
        return Double.MaxValue;
      }
    }

    /// <summary>
    /// Returns 0 when the other domain's X range intersects the pipe's. Otherwise it returns the
    /// smallest gap between the ends: a pipe over 100..120 against 125..140 gives min(25, 40, 5,
    /// 20) = 5.
    /// </summary>
    public override double GetDistance(IDomain2D domain2D)
    {
      try
      {
        var thisDomainX = new FOG.GraphControls.CoordinatePrimitive.Domain1D(FixUpX, Length);

        if (domain2D.DomainX.IsIntersected(thisDomainX) == true)
          return 0;
        else
          return Math.Min(Math.Min(Math.Min(
            Math.Abs(FixUpX - domain2D.MinX),
            Math.Abs(FixUpX - domain2D.MaxX)),
            Math.Abs(FixUpNextX - domain2D.MinX)),
            Math.Abs(FixUpNextX - domain2D.MaxX));
      }
      catch
      {
        return Double.MaxValue;
      }
    }

    public double GetTopPointAtDistance(double distanceAlongPipe)
    {
      // Zero length returns the From crown and avoids dividing by zero.
      if (Length == 0)
        return FromLevelTop;

      // k is not clamped here, so a distance outside 0..Length extrapolates. From crown 10.3, To
      // crown 9.3, Length 50 and distance 25 give 9.8.
      double k = distanceAlongPipe / Length;

      return FromLevelTop * (1.0 - k) + ToLevelTop * k;
    }
    public double GetBottomPointAtDistance(double distanceAlongPipe)
    {
      if (Length == 0)
        return FromLevelBottom;

      double k = distanceAlongPipe / Length;

      // Clamping keeps the result between the end inverts, so distance -5 gives FromLevelBottom
      // and distance 60 on a 50-long pipe gives ToLevelBottom.
      if (k < 0)
        k = 0;
      else if (k > 1)
        k = 1;

      return FromLevelBottom * (1.0 - k) + ToLevelBottom * k;
    }
  }
}
