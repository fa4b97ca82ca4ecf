namespace FOG.GraphControls.ConstructPrimitive
{
	using System;

	using FOG.GraphControls.CoordinatePrimitive;
	using FOG.Interfaces;

	/// <summary>
	/// Represents the object of construction.
	/// </summary>
	public abstract class ConstructObject : IConstructObject
	{
		/// <summary>
		/// Initializes a new instance of the class <see cref="ConstructObject"/>.
		/// </summary>
		protected ConstructObject()
		{
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>The ID.</value>
		public string ID
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the maximum envelope.
		/// </summary>
		/// <value>The maximum envelope.</value>
		public IDomain2D MaxEnvelope
		{
			get; set;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is load error.
		/// </summary>
		/// <value><c>true</c> if this instance is load error; otherwise, <c>false</c>.</value>
		public bool IsLoadError
		{
			get; private set;
		}

		/// <summary>
		/// Marks the load error.
		/// </summary>
		public void MarkLoadError()
		{
			MarkLoadError(true);
		}

		/// <summary>
		/// Marks the load error.
		/// </summary>
		public void MarkLoadError(bool value)
		{
			IsLoadError = value;
		}

		/// <summary>
		/// Default extent is an empty domain; subclasses with geometry override this.
		/// </summary>
		public virtual IDomain2D GetElementExtent()
		{
			return new Domain2D();
		}

		/// <summary>
		/// Double.MaxValue means "never near", so FindNearest and point selection skip objects that
		/// do not override this.
		/// </summary>
		public virtual double GetDistance(IPoint2D point2D)
		{
			return Double.MaxValue;
		}

		public virtual double GetDistance(IDomain2D domain2D)
		{
			return Double.MaxValue;
		}

		/// <summary>
		/// Gets value of selected item
		/// </summary>
		/// <returns>True if selected</returns>
		public bool IsSelected
		{
			get; set;
		}

		/// <summary>
		/// Removes selection from the construction object
		/// </summary>
		/// <returns>True if success</returns>
		public virtual bool UnSelect()
		{
			IsSelected = false;
			return true;
		}

		/// <summary>
		/// Selects construction object.
		/// </summary>
		/// <returns>True if success</returns>
		public virtual bool Select()
		{
			IsSelected = true;
			return true;
		}

		/// <summary>
		/// Selects construction object which nearest to the point.
		/// </summary>
		/// <param name="point2D">The point coordinates.</param>
		/// <returns>True if success and initializes Selected property: Selected = true, if not success selection = false</returns>
		public virtual bool Select(IPoint2D point2D)
		{
			// Point selection needs an exact hit within 1e-19, and a miss leaves the current
			// selection unchanged.
			if (GetDistance(point2D) < 1.0E-19)
			{
				Select();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Selects construction objects which is nearest to the domain.
		/// </summary>
		/// <param name="domain2D">The domain by of nearest construction objects.</param>
		/// <returns>True if success and initializes Selected property: Selected = true, if not success selection = false</returns>
		public virtual bool Select(IDomain2D domain2D)
		{
			// Area selection uses a 1e-6 tolerance and, unlike point selection, deselects on a
			// miss, so each call resets the state.
			if (GetDistance(domain2D) < 1.0E-06)
			{
				Select();
				return true;
			}
			else
			{
				UnSelect();
				return false;
			}
		}
	}
}
