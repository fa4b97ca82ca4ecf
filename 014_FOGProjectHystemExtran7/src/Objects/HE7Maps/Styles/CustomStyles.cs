/*
 * Builds ArcGIS color ramps whose colors live in a list owned by the abstract base class.
 * BitmapColorRamp fills that list by sampling the top row of a bitmap. The base class exposes the
 * list through get_Color and through a new EnumColors enumerator on every read of Colors.
 * SetColors and a Size of at least 2 must be in place before CreateRamp, and Colors or get_Color
 * only give useful results after CreateRamp has filled the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Objects.HE7Maps.Styles
{
    /// <summary>
    /// Custom color ramp
    /// </summary>
    public abstract class CustomColorRamp : IColorRamp
    {
        /// <summary>
        /// Starts empty, and EnumColors rejects an empty list, so reading Colors before a ramp has
        /// been built throws ArgumentException.
        /// </summary>
        protected IList<IColor> ConstitutingColors { get; set; }

        #region Constructors

        protected CustomColorRamp()
        {
            ConstitutingColors = new List<IColor>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base version builds nothing and only reports success; subclasses override it to fill
        /// ConstitutingColors.
        /// </summary>
        public virtual void CreateRamp(out bool ok)
        {
            ok = true;
        }

        #endregion

        #region Properties

        public abstract int Size { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Each read creates a new enumerator set to the start of the same list, so two
        /// enumerations never share a position.
        /// </summary>
        public IEnumColors Colors { get { return new EnumColors(ConstitutingColors); } }

        public IColor get_Color(int index)
        {
            // Indexes the list directly, so index must be below the number of colors that
            // CreateRamp built.
            return ConstitutingColors[index];
        }

        #endregion

        #region Inner classes

        /// <summary>
        /// Enumeration of colors
        /// </summary>
        protected class EnumColors : IEnumColors
        {
            #region Constructors

            public EnumColors(IList<IColor> colors)
            {
                // A null or empty list is refused here, which makes Colors throw until a ramp has
                // been built.
                if (colors == null || colors.Count == 0)
                {
                    throw new ArgumentException("No colors are specified", "colors");
                }

                m_colors = colors;
                Reset();
            }

            #endregion

            #region IEnumColors Members

            public IColor Next()
            {
                if (m_index >= m_colors.Count)
                {
                    return null;
                }

                // Returns null once it is past the last color, which is how IEnumColors callers
                // detect the end; the post-increment moves on only after the read.
                return m_colors[m_index++];
            }

            #endregion

            #region IEnumVARIANT Members

            public void Reset()
            {
                m_index = 0;
            }

            #endregion

            #region Private members

            readonly IList<IColor> m_colors;
            int m_index;

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// Bitmap based color ramp
    /// </summary>
    public class BitmapColorRamp : CustomColorRamp
    {
        #region Constructors

        public BitmapColorRamp()
        {
            Name = "Bitmap color ramp";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overwrites the inherited no-op: it checks its inputs, then turns Size evenly spaced
        /// pixels of the bitmap into the ramp colors.
        /// </summary>
        public override void CreateRamp(out bool ok)
        {
            if (Size < 2)
            {
                throw new InvalidOperationException("Color ramp can't have less than 2 items");
            }

            if (m_bitmap == null)
            {
                throw new InvalidOperationException("No bitmap was initialized");
            }

            // Cleared first, so calling CreateRamp again replaces the colors instead of appending
            // to them.
            ConstitutingColors.Clear();

            // Spaces the samples evenly across the width; for example, width 100 and Size 4 give
            // step 25 and pixels 0, 25, 50 and 99, because the last item is pinned to the
            // rightmost column.
            double step = m_bitmap.Width / (double)Size;
            for (int i = 0; i < Size; i++)
            {
                int bitmapPixel = (i == Size - 1) ? m_bitmap.Width - 1 : (int)Math.Round(i * step);
                // Only row 0 is read, so the bitmap works as a color strip and its height does not
                // matter.
                Color bitmapColor = m_bitmap.GetPixel(bitmapPixel, 0);
                ConstitutingColors.Add(bitmapColor.Convert());
            }

            ok = true;
        }

        #endregion

        #region Properties

        public override int Size { get; set; }

        public void SetColors(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }

            m_bitmap = bitmap;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Null until SetColors is called; CreateRamp throws while it is unset.
        /// </summary>
        Bitmap m_bitmap;

        #endregion
    }
}
