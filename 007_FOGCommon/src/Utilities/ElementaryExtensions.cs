/*
 * Extension helpers for case-insensitive enum parsing and rectangle centers.
 */
using System;
using System.Drawing;

namespace FOG.Common.Utilities
{
    // http://stackoverflow.com/questions/6114081/whats-the-best-way-to-convert-a-string-to-an-enum
    public static class ElementaryExtensions
    {
        public static T ToEnum<T>(this string @string)
        {
            // Case is ignored; text that names no member makes Enum.Parse throw.
            return (T) Enum.Parse(typeof (T), @string, true);
        }

        /// <summary>
        /// Gets the center of a rectanlge
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Point GetCenter(this Rectangle rect)
        {
            // Integer division truncates, so X=0 and Width=5 give a center X of 2.
            return new Point(rect.X + (rect.Width/2), rect.Y + (rect.Height/2));
        }
        
    }
}
