/*
 * Owns one GDI+ bitmap used as an off-screen buffer. Each create method replaces it with a new
 * bitmap of at least one pixel each way, clears it to a colour, and records whether that colour
 * was fully transparent; the previous bitmap is disposed. The bitmap can also be loaded from an
 * embedded resource, searched for along a type's base types. Dispose frees the bitmap and leaves
 * the property null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    /// <summary>
    /// Растр для буферизации рисования графиков.
    /// </summary>
    public sealed class FogBitmap : IFogBitmap
    {
        private static readonly Size DEFAULT_SIZE = new Size(1, 1);

        public FogBitmap()
        {
        }

        public FogBitmap(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; set; }

        public bool IsTransparentBackground { get; set; }

        public int Hbitmap
        {
            // Each read creates a new GDI handle from the image; a null bitmap gives 0.
            get { return Bitmap == null ? 0 : Bitmap.GetHbitmap().ToInt32(); }
        }

        public void CreateBitmap(Size size, Color color)
        {
            // Sizes below one pixel become one, because a Bitmap cannot have zero width or height:
            // a size of 0x5 gives 1x5.
            Replace(new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height)));
            using (Graphics graphics = Graphics.FromImage(Bitmap))
                graphics.Clear(color);
            // Only an alpha of exactly zero counts, so a half-transparent fill leaves the flag
            // false.
            IsTransparentBackground = color.A == 0;
        }

        public void CreateBitmap(Size size, Color color, Graphics graphics)
        {
            // This overload takes the new bitmap's resolution from the given graphics.
            Replace(new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), graphics));
            using (Graphics bitmapGraphics = Graphics.FromImage(Bitmap))
                bitmapGraphics.Clear(color);
            IsTransparentBackground = color.A == 0;
        }

        public void CreateDefaultBitmap()
        {
            CreateBitmap(DEFAULT_SIZE, Color.White);
        }

        public void CreateDefaultBitmap(Graphics graphics)
        {
            CreateBitmap(DEFAULT_SIZE, Color.White, graphics);
        }

        public void CreateTransparentBitmap(Size size, Graphics graphics)
        {
            CreateBitmap(size, Color.Transparent, graphics);
        }

        public void CreateTransparentBitmap(Size size)
        {
            CreateBitmap(size, Color.Transparent);
        }

        public bool IsSameSize(int width, int height)
        {
            return Bitmap != null && Bitmap.Width == width && Bitmap.Height == height;
        }

        public Graphics MakeGraphics()
        {
            return Graphics.FromImage(Bitmap);
        }

        public void MakeTransparent(int xPixel, int yPixel)
        {
            if (Bitmap == null)
                return;
            // The colour of the given pixel becomes transparent everywhere in the image.
            Bitmap.MakeTransparent(Bitmap.GetPixel(xPixel, yPixel));
            IsTransparentBackground = true;
        }

        /// <summary>
        /// Загружает растр из ресурсов сборки типа или его базовых типов.
        /// </summary>
        public void LoadFromAssemblyHierarchy(Type type, string bitmapName)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                // Names are matched by suffix, ignoring case, so the caller can leave out the
                // resource's namespace prefix. The first match in an assembly wins, and the search
                // moves to the base type's assembly only when nothing matches. If no assembly has
                // the resource, the bitmap stays as it was.
                string resourceName = current.Assembly.GetManifestResourceNames()
                    .FirstOrDefault(name => name.EndsWith(bitmapName, StringComparison.OrdinalIgnoreCase));
                if (resourceName == null)
                    continue;
                using (Stream stream = current.Assembly.GetManifestResourceStream(resourceName))
                    Replace(new Bitmap(stream));
                return;
            }
        }

        private void Replace(Bitmap bitmap)
        {
            // The old bitmap is disposed before the new one is stored, so a Bitmap read from the
            // property earlier must not be used after any create or load call.
            Bitmap?.Dispose();
            Bitmap = bitmap;
        }

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
        }
    }
}
