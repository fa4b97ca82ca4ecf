/*
 * XML-serializable color stored as separate red, green, blue and alpha attributes; it converts
 * back to a System.Drawing color and is compared by value.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;
using System.Drawing;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    public class ColorDescription
    {
        /// <summary>
        /// The parameterless constructor lets XmlSerializer create instances.
        /// </summary>
        public ColorDescription() { }

        public ColorDescription(Color color)
        {
            R = color.R;
            G = color.G;
            B = color.B;
            A = color.A;
        }

        [XmlAttribute]
        public int R { get; set; }

        [XmlAttribute]
        public int G { get; set; }

        [XmlAttribute]
        public int B { get; set; }

        [XmlAttribute]
        public int A { get; set; }

        public Color ToColor()
        {
            // Color.FromArgb throws ArgumentException if any component read from XML lies outside
            // 0 to 255.
            return Color.FromArgb(A, R, G, B); 
        }


        public override bool Equals(object obj)
        {
            if (obj is ColorDescription)
            {
                var descr = (ColorDescription)obj;
                return ((descr.R == R) && (descr.A == A) && (descr.B == B) && (descr.G == G)); 
            }

            return false; 
        }

        public override int GetHashCode()
        {
            // XOR of the components keeps equal colors at equal hash codes, as Equals requires.
            return R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode() ^ A.GetHashCode(); 
        }
    }
}
