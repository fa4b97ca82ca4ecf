/*
 * Holds crossing pipes. For a rectangle, it returns the index of the first pipe whose FixUpX lies
 * strictly inside the rectangle's X range, or -1.
 */
namespace FOG.GraphControls.ConstructPrimitive
{
	using FOG.Interfaces;

	/// <summary>
	///   Reperesents array of the crossing pipes.
	/// </summary>
	internal class CrossingPipeArray : ConstructPrimitiveArray<ICrossingPipeObject>, ICrossingPipeArray
	{
		public CrossingPipeArray()
		{
			NeedRecalculateParameters = false;
		}

		protected override int FindIntersectingItemIndex(IDomain2D domain2D)
		{
			if (domain2D != null)
			{
				for (int i = 0; i < Count; i++)
				{
					double fixUpX = this[i].FixUpX;
					// The bounds are exclusive. With MinX 10 and MaxX 20, a pipe at X 10 is
					// skipped.
					if (fixUpX > domain2D.MinX && fixUpX < domain2D.MaxX)
					{
						return i;
					}
				}
			}
			return -1;
		}
	}
}
