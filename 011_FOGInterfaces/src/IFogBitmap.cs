using System;
using System.Drawing;

namespace FOG.Interfaces
{
	/// <summary>
	/// Wrapper around a GDI+ bitmap used for command icons.
	/// </summary>
	public interface IFogBitmap
	{
		/// <summary>
		/// Gets the bitmap object constructed for an icon object
		/// </summary>
		Bitmap Bitmap { get; set; }

		/// <summary>
		/// Constructs a new bitmap of a given size and color.
		/// </summary>
		void CreateBitmap(Size size, Color color);

		/// <summary>
		/// Overloads taking a Graphics create the bitmap compatible with that surface.
		/// </summary>
		void CreateBitmap(Size size, Color color, Graphics graphics);

		/// <summary>
		/// Creates a bitmap with the default size and appearance.
		/// </summary>
		void CreateDefaultBitmap();

		void CreateDefaultBitmap(Graphics graphics);

		/// <summary>
		/// Creates an empty bitmap with a transparent background.
		/// </summary>
		void CreateTransparentBitmap(Size size, Graphics graphics);

		void CreateTransparentBitmap(Size size);

		/// <summary>
		/// Releases the bitmap and its native handle.
		/// </summary>
		void Dispose();

		/// <summary>
		/// Native handle of the bitmap for APIs that expect an HBITMAP.
		/// </summary>
		int Hbitmap { get; }

		/// <summary>
		/// Lets callers reuse the bitmap when the requested size matches.
		/// </summary>
		bool IsSameSize(int width, int height);

		/// <summary>
		/// Gets or sets a value indicating whether or not to make bitmap transparent.
		/// </summary>
		bool IsTransparentBackground { get; set; }

		/// <summary>
		/// Returns a Graphics that draws onto this bitmap; the caller should dispose it.
		/// </summary>
		Graphics MakeGraphics();

		/// <summary>
		/// When IsTransparentBackground is set true resets the transparency state, making the bitmap completely opaque.
		/// </summary>
		void MakeTransparent(int xPixel, int yPixel);

		/// <summary>
		/// 상위 어셈블리에서 비트맵을 로드하고 비트맵의 특정 비트맵으로 이동
		/// </summary>
		/// <param name="type"> type to detect assembly </param>
		/// <param name="bitmapName"> bitmap name in assembly </param>
		void LoadFromAssemblyHierarchy(Type type, string bitmapName);
	}
}
