namespace FOG.GraphControls.ConstructPrimitive
{
	using System;

	using FOG.GraphControls.CoordinatePrimitive;
	using FOG.Interfaces;

	/// <summary>
	///   Represents object that will be build in Multi Object Chart(CS canal).
	/// </summary>
	internal class CrossingPipeObject : ConstructObject, ICrossingPipeObject
	{
		public CrossingPipeObject()
			: this(FOG.Common.Properties.Resources.NO_VALUE, 0, 0, 0, FOG.Interfaces.PipeLevelLocationType.Top)
		{
		}

		public CrossingPipeObject(ICrossingPipeObject crossingPipeObject)
			: this(crossingPipeObject.ID, crossingPipeObject.FixUpX, crossingPipeObject.CrossLevel, crossingPipeObject.Height, crossingPipeObject.AssignmentType)
		{
			Type = crossingPipeObject.Type;
			IsBoundToManhole = crossingPipeObject.IsBoundToManhole;
			BoundId = crossingPipeObject.BoundId;
			BoundIndex = crossingPipeObject.BoundIndex;
		}

		/// <summary>
		///   Initializes a new instance of the <see cref="CrossingPipeObject" /> class by specifed cordinates.
		/// </summary>
		/// <param name="id">The identifier of crossing pipe.</param>
		/// <param name="x">The X-coordinate of crossing pipe.</param>
		/// <param name="crossLevel">The elevation of crossing pipe.</param>
		/// <param name="height">The height of crossing pipe.</param>
		/// <param name="assignmentType">The type of level assignment.</param>
		public CrossingPipeObject(string id, double x, double? crossLevel, double height, PipeLevelLocationType assignmentType)
		{
			ID = id;
			FixUpX = x;
			CrossLevel = crossLevel;
			Height = height;
			AssignmentType = assignmentType;
			// -1 marks a pipe not bound to any source item on the draw area.
			BoundIndex = -1;
		}

		/// <summary>
		///   Gets or sets the x-coordinate of crossing pipe target place.
		/// </summary>
		public double FixUpX { get; set; }

		/// <summary>
		///   Gets or sets the height of crossing pipe.
		/// </summary>
		public double Height { get; set; }

		/// <summary>
		///   Gets or sets crossing pipe level;
		/// </summary>
		public double? CrossLevel { get; set; }

		/// <summary>
		///   Is crossing pipe bound to the manhole on it's start(upstream).
		/// </summary>
		public bool IsBoundToManhole { get; set; }

		/// <summary>
		///   Gets or sets the crossing pipe sourece (parent) identifier.
		/// </summary>
		/// <value>The sourece (parent) identifier.</value>
		public string BoundId { get; set; }

		/// <summary>
		///   Gets or sets the crossing pipe sourece (parent) index on draw area.
		/// </summary>
		/// <value>The sourece (parent) index bon draw area.</value>
		public int BoundIndex { get; set; }

		/// <summary>
		///   Gets or sets the pipe intersecting point (part of pipe intersected by crossing pipe).
		/// </summary>
		public double PipeIntersectingPoint { get; set; }

		/// <summary>
		///   Gets or sets the type of crossing pipe.
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		///   Gets or sets the type of assignment: use crown, mid-diameter or invert.
		/// </summary>
		public PipeLevelLocationType AssignmentType { get; set; }

		/// <summary>
		///   Gets delta level between diameter top and crossing pipe level.
		/// </summary>
		public double DeltaTop
		{
			get
			{
				double result = 0.0;
				// DeltaTop is the offset from CrossLevel up to the top. Example: height 0.6 at
				// center gives 0.3; at bottom gives 0.6.
				switch (AssignmentType)
				{
					case PipeLevelLocationType.Top:
						result = 0.0;
						break;

					case PipeLevelLocationType.Center:
						result = Height / 2.0;
						break;

					case PipeLevelLocationType.Bottom:
						result = Height;
						break;

					default:
						break;
				}

				return result;
			}
		}

		/// <summary>
		///   Gets delta level between height bottom and crossing pipe level.
		/// </summary>
		public double DeltaBottom
		{
			get
			{
				double result = 0.0;
				// DeltaBottom is the offset from CrossLevel down to the bottom, so DeltaTop minus
				// DeltaBottom always equals Height.
				switch (AssignmentType)
				{
					case PipeLevelLocationType.Top:
						result = -Height;
						break;

					case PipeLevelLocationType.Center:
						result = -Height / 2.0;
						break;

					case PipeLevelLocationType.Bottom:
						result = 0.0;
						break;

					default:
						break;
				}

				return result;
			}
		}

		/// <summary>
		///   Gets or sets crossing pipe top level.
		/// </summary>
		public double CrossLevelTop
		{
			get
			{
				if (CrossLevel.HasValue)
				{
					return CrossLevel.Value + DeltaTop;
				}
				else
				{
					// Without a level the pipe is drawn resting on the envelope's lowest Y; this
					// needs MaxEnvelope to be set.
					return MaxEnvelope.MinY + Height;
				}
			}
			set
			{
				CrossLevel = value - DeltaTop;
			}
		}

		/// <summary>
		///   Gets or sets crossing pipe bottom level.
		/// </summary>
		public double CrossLevelBottom
		{
			get
			{
				if (CrossLevel.HasValue)
				{
					return CrossLevel.Value + DeltaBottom;
				}
				else
				{
					return MaxEnvelope.MinY;
				}
			}
			set
			{
				CrossLevel = value - DeltaBottom;
			}
		}

		/// <summary>
		///   Gets or sets crossing pipe center level.
		/// </summary>
		public double CrossLevelCenter
		{
			get
			{
				if (CrossLevel.HasValue)
				{
					// Midpoint between top and bottom. Example: at top with height 0.6, deltas 0
					// and -0.6 give CrossLevel - 0.3.
					return CrossLevel.Value + (DeltaTop + DeltaBottom) / 2.0;
				}
				else
				{
					return MaxEnvelope.MinY;
				}
			}
			set
			{
				CrossLevel =  value - (DeltaTop + DeltaBottom) / 2.0;
			}
		}

		public override IDomain2D GetElementExtent()
		{
			try
			{
				IDomain2D result = null;
				// A pipe without a level has no extent, so it does not widen the full zoom extent.
				if (CrossLevel.HasValue)
				{
					result = new Domain2D(FixUpX, CrossLevelTop, 0, 0);
					result.UnionWith(FixUpX, CrossLevelBottom);
				}

				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public override double GetDistance(IPoint2D point2D)
		{
			try
			{
				return Math.Abs(FixUpX - point2D.X);
			}
			catch (Exception)
			{
				return Double.MaxValue;
			}
		}

		public override double GetDistance(IDomain2D domain2D)
		{
			try
			{
				// Only X matters; the middle Y is used so the vertical span of the domain never
				// rules a pipe out.
				if (domain2D.Contains(FixUpX, domain2D.MiddleY))
				{
					return 0;
				}
				else
				{
					return Math.Min(Math.Abs(FixUpX - domain2D.MinX), Math.Abs(FixUpX - domain2D.MaxX));
				}
			}
			catch (Exception)
			{
				return Double.MaxValue;
			}
		}
	}
}
