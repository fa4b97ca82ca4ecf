using System.Drawing;

namespace DrawGp
{
    /// <summary>
    /// Буферные растры для рисования графиков.
    /// </summary>
    public static class Bitmaps
    {
        /// <summary>
        /// Прозрачный растр размером 1 на 1.
        /// </summary>
        public static Bitmap GetTransparentBitmap()
        {
            return GetTransparentBitmap(1, 1);
        }

        /// <summary>
        /// Прозрачный растр заданного размера; размер меньше 1 заменяется на 1.
        /// </summary>
        public static Bitmap GetTransparentBitmap(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width < 1 ? 1 : width, height < 1 ? 1 : height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Transparent);
            }
            return bitmap;
        }

        /// <summary>
        /// Переносит растр на поверхность в заданный прямоугольник.
        /// </summary>
        public static void DrawBitmap(Graphics graphics, Rectangle rectangle, Bitmap bitmap)
        {
            if (graphics == null || bitmap == null)
                return;
            graphics.DrawImage(bitmap, rectangle.Location);
        }
    }
}
