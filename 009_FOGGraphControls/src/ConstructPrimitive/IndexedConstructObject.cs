namespace FOG.GraphControls.ConstructPrimitive
{
	using FOG.Interfaces;

	/// <summary>
	/// Construct object that can hold references to other object with ability to have index in the array.
	/// </summary>
	/// <typeparam name="T">Type of the object - construct oject.</typeparam>
	public class IndexedConstructObject<T> : IIndexedConstructObject<T> where T : IConstructObject
	{
		/// <summary>
		/// Constructor that creates instance of the object and assigns its properties with provided values.
		/// </summary>
		/// <param name="index">The index of the construct object.</param>
		/// <param name="constructObject">The construct object that is hold by the keeper instance.</param>
		public IndexedConstructObject(int index, T constructObject)
		{
			// Index is the position in the source array at lookup time; it goes stale once the
			// array changes.
			Index = index;
			ConstructObject = constructObject;
		}

		#region Implementation of interface IIndexedConstructObject<out T>

		/// <summary>
		/// Gets the index of the object in array creator
		/// </summary>
		/// <value>The index.</value>
		public int Index
		{
			get; private set;
		}

		/// <summary>
		/// Gets the construct object.
		/// </summary>
		/// <value>The construct object.</value>
		public T ConstructObject
		{
			get; private set;
		}

		#endregion
	}
}
