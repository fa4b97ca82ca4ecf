/*
 * A crossing pipe in a section view: its position and height, an optional cross level, a binding
 * to a manhole by id and index, and top, center and bottom levels.
 */
namespace FOG.Interfaces {
    public interface ICrossingPipeObject : IConstructObject, INetworkIdentifiable {
		double FixUpX { get; set; }

		double Height { get; set; }

		/// <summary>
		/// Nullable, so null stands for a missing cross level, unlike the plain doubles for top,
		/// center and bottom.
		/// </summary>
		double? CrossLevel { get; set; }

		bool IsBoundToManhole { get; set; }

		string BoundId { get; set; }

		int BoundIndex { get; set; }

		double PipeIntersectingPoint { get; set; }

		string Type { get; set; }

		PipeLevelLocationType AssignmentType { get; set; }

        /// <summary>
        /// DeltaTop and DeltaBottom have no setters, so only the implementation gives their values.
        /// </summary>
        double DeltaTop { get; }

        double DeltaBottom { get; }

        //Obere Höhe des Durchlasses
        //(Float)
        double CrossLevelTop { get; set; }

        //Untere Höhe des Durchlasses
        //(Float)
        double CrossLevelBottom { get; set; }

        double CrossLevelCenter { get; set; }
    }
}
