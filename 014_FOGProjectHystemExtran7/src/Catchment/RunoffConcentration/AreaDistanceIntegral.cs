using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Controls;

namespace FOG.Project.HystemExtran7.Catchment.RunoffConcentration
{
    // Reference :
    // 1.	Schipper, J.-F, Extending ESRI geoprocessing with environmental modeling functionality - a GIS, framework for areal environmental modeling at catchment scale
    // 2.	Kirpich. (1940). Time of Concentration of Small Agricultural Watersheds.Civil Engineering, Vol. 10, No. 6, p. 362.
    // 3.	Chaubey, I., A. R. Haan, S. Grunwald, and J. M. Salisbury. 1999. Uncertainty in the Model Parameters Due to Spatial Variability of Rainfall. Journal of Hydrology 220, nos. 1-2: 48-61.
    // 4.	Haberlandt, Uwe, and Dennis Ebner von Eschenbach. 1999. Area Discretization and Runoff Modelling. In IAHS Proceedings. Image Processing Techniques for Hydrological Filtering and Modeling of Space Data. Vol. 259. Budapest, Hungary.
    /// <summary>
    /// implementation of the AreaDistance integral as described in 
    /// the schipper's Diss chapter 7.2 (that one is based on ventura towns thesis see refs)
    /// schipper's formula needs a slight adaption to be correct
    /// see also the excel worksheet 'VentuerasAreaDotDistanceIntegralTest.xlsx' and 'impl_schippers_area_dot_distance_integral.xlsx'
    /// </summary>
    static internal class AreaDistanceIntegral
    {
        /// <summary>
        /// IntWall i
        /// </summary>
        /// <param name="x">x must be greater 0 </param>
        /// <param name="y">y must be greater 0</param>
        /// <returns>sum of integral(0)^x(0)^y|w||w|dsdw (but correct) (s is a variable of integration and w a constant)</returns>
        public static double CalcAreaDistanceIntegral(double x, double y)
        {
            // Rejects zero and negative sides before Log(x) or Log(y) can see them.
            if (x < Double.Epsilon)
                throw new ArgumentException("x must be greater 0");
            if (y < Double.Epsilon)
                throw new ArgumentException("y must be greater 0");

            // angepasste Formel nach Schipper, durch den CArea Test bestaetigt

            double juenf1 = Math.Sqrt(x * x + y * y) * 2 * x * y;
            double juenf2 = Math.Pow(y, 3) * Math.Log(Math.Sqrt(x * x + y * y) + x);
            double juenf3 = Math.Pow(x, 3) * Math.Log(Math.Sqrt(x * x + y * y) + y);
            // Log(y) and Log(x) need strictly positive inputs, which the checks above keep.
            double juenf4 = Math.Pow(y, 3) * Math.Log(y);
            double juenf5 = Math.Pow(x, 3) * Math.Log(x);
            // Sum of the terms divided by 6 gives the integral of distance from one corner over an
            // x by y rectangle; e.g. x = y = 1 gives about 0.383, a mean distance of 0.383 over
            // area 1.
            return (juenf1 + juenf2 + juenf3 - juenf4 - juenf5) / 6;
        }

        public static double GetAverageDistanceInRectangle(IPoint point, string areaId, IGeometry rectangleGeometry)
        {
            IPointCollection coll = rectangleGeometry as IPointCollection;
            // A closed ring repeats its first vertex, so four corners give five points; the ring
            // must be ordered so that segments 0-1 and 1-2 are adjacent sides.
            if (coll.PointCount != 5) // letzter punkt = erster punkt
                throw new FogValidationException(
                    $@"Cound not create a proper rectangle boundary for area {areaId}");
            ;
            // width and height of rectangular
            double width = ((IProximityOperator)coll.get_Point(0)).ReturnDistance(coll.get_Point(1));
            double height = ((IProximityOperator)coll.get_Point(1)).ReturnDistance(coll.get_Point(2));

            var line1 = new LineClass();
            line1.FromPoint = coll.get_Point(0);
            line1.ToPoint = coll.get_Point(1);
            var line2 = new LineClass();
            line2.FromPoint = coll.get_Point(1);
            line2.ToPoint = coll.get_Point(2);

            // Distance to side 0-1 is the point's offset across the width, and distance to side
            // 1-2 its offset along it; x2 and y2 are the remaining parts.
            double y1 = ((IProximityOperator)line1).ReturnDistance(point);
            double x1 = ((IProximityOperator)line2).ReturnDistance(point);

            double x2 = height - y1;
            double y2 = width - x1;

            double rslt = 0.0;
            // Sub-rectangles thinner than 0.01 are dropped; when one offset is dropped, the
            // neighbouring part takes the full side so the whole area stays covered.
            if (y1 > 0.01)
            {
                if (x1 > 0.01)
                    rslt += CalcAreaDistanceIntegral(y1, x1);
                if (y2 > 0.01)
                    rslt += CalcAreaDistanceIntegral(y1, (x1 > 0.01) ? y2 : width);
            }


            //part north west
            if (x2 > 0.01)
            {
                double newHeight = (y1 > 0.01) ? x2 : height;

                if (x1 > 0.01)
                    rslt += CalcAreaDistanceIntegral(newHeight, x1);

                //part south west
                if (y2 > 0.01)
                    rslt += CalcAreaDistanceIntegral(newHeight, (x1 > 0.01) ? y2 : width);
            }

            //Den Divisor nicht vergessen
            rslt /= width * height;
            // Dividing the summed integrals by the total area turns them into the mean distance
            // from the point.
            return rslt;
        }
    }
}
