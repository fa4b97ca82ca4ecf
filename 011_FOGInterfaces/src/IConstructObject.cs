/*
 * A selectable, identifiable drawing object with a bounding envelope, a load error mark and
 * distances to a point or an envelope. Select and UnSelect return a bool, and MarkLoadError has a
 * form with no arguments beside the one taking a bool.
 */
namespace FOG.Interfaces {
	public interface IConstructObject : INetworkIdentifiable {
		IDomain2D MaxEnvelope { get; set; }

		bool IsLoadError { get; }

		bool IsSelected { get; set; }

		void MarkLoadError();

		void MarkLoadError(bool value);

		IDomain2D GetElementExtent();


		double GetDistance(IPoint2D point2D);

		double GetDistance(IDomain2D domain2D);


		bool UnSelect();

		bool Select();

		bool Select(IPoint2D point2D);

		bool Select(IDomain2D domain2D);
	}
}
