// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (CurveMath).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>Measuring along a chain of straight segments (the parts of a curve, gaps left out).</summary>
    internal static class CurveMath
    {
        internal struct Seg
        {
            public double AX, AY, BX, BY;
            public double Length => Math.Sqrt((BX - AX) * (BX - AX) + (BY - AY) * (BY - AY));
        }

        public static double Length(List<PointClass> part)
        {
            double length = 0;
            for (int i = 1; i < part.Count; i++) length += CurveBase.Distance(part[i - 1], part[i]);
            return length;
        }

        public static List<Seg> Concatenate(IEnumerable<List<PointClass>> parts)
        {
            var segments = new List<Seg>();
            foreach (var part in parts)
                for (int i = 1; i < part.Count; i++)
                    segments.Add(new Seg { AX = part[i - 1].X, AY = part[i - 1].Y, BX = part[i].X, BY = part[i].Y });
            return segments;
        }

        public static void PointAt(List<Seg> line, double distance, esriSegmentExtension extension, out double x, out double y)
        {
            x = y = double.NaN;
            if (line.Count == 0) return;
            if (distance <= 0)
            {
                var first = line[0];
                double t = first.Length > 0 && (extension & esriSegmentExtension.esriExtendTangentAtFrom) != 0 ? distance / first.Length : 0;
                x = first.AX + (first.BX - first.AX) * t;
                y = first.AY + (first.BY - first.AY) * t;
                return;
            }
            double walked = 0;
            for (int i = 0; i < line.Count; i++)
            {
                var s = line[i];
                double length = s.Length;
                bool last = i == line.Count - 1;
                if (walked + length >= distance || last)
                {
                    double rest = distance - walked;
                    if (last && rest > length && (extension & esriSegmentExtension.esriExtendTangentAtTo) == 0) rest = length;
                    double t = length > 0 ? rest / length : 0;
                    x = s.AX + (s.BX - s.AX) * t;
                    y = s.AY + (s.BY - s.AY) * t;
                    return;
                }
                walked += length;
            }
        }

        public static void DirectionAt(List<Seg> line, double distance, out double x, out double y, out double dx, out double dy)
        {
            x = y = dx = dy = double.NaN;
            if (line.Count == 0) return;
            double walked = 0;
            for (int i = 0; i < line.Count; i++)
            {
                var s = line[i];
                double length = s.Length;
                if (walked + length >= distance || i == line.Count - 1)
                {
                    double t = length > 0 ? Math.Max(0, Math.Min(1, (distance - walked) / length)) : 0;
                    x = s.AX + (s.BX - s.AX) * t;
                    y = s.AY + (s.BY - s.AY) * t;
                    dx = length > 0 ? (s.BX - s.AX) / length : 0;
                    dy = length > 0 ? (s.BY - s.AY) / length : 0;
                    return;
                }
                walked += length;
            }
        }

        public static void ProjectOnSegment(IPoint a, IPoint b, double px, double py, out double x, out double y, out double t)
        {
            double vx = b.X - a.X, vy = b.Y - a.Y;
            double len2 = vx * vx + vy * vy;
            t = len2 > 0 ? ((px - a.X) * vx + (py - a.Y) * vy) / len2 : 0;
            t = Math.Max(0, Math.Min(1, t));
            x = a.X + vx * t;
            y = a.Y + vy * t;
        }

        public static void Nearest(List<Seg> line, double px, double py, out double x, out double y, out double along, out double from, out bool right)
        {
            x = y = double.NaN;
            along = 0;
            from = double.MaxValue;
            right = false;
            double walked = 0;
            foreach (var s in line)
            {
                double vx = s.BX - s.AX, vy = s.BY - s.AY;
                double len2 = vx * vx + vy * vy;
                double t = len2 > 0 ? Math.Max(0, Math.Min(1, ((px - s.AX) * vx + (py - s.AY) * vy) / len2)) : 0;
                double cx = s.AX + vx * t, cy = s.AY + vy * t;
                double d = Math.Sqrt((px - cx) * (px - cx) + (py - cy) * (py - cy));
                if (d < from)
                {
                    from = d;
                    x = cx;
                    y = cy;
                    along = walked + Math.Sqrt(len2) * t;
                    right = vx * (py - s.AY) - vy * (px - s.AX) < 0;
                }
                walked += Math.Sqrt(len2);
            }
            if (line.Count == 0) from = 0;
        }

        public static List<(double X, double Y)> Subline(List<Seg> line, double from, double to)
        {
            var result = new List<(double X, double Y)>();
            if (line.Count == 0) return result;
            if (from > to)
            {
                double swap = from;
                from = to;
                to = swap;
            }
            PointAt(line, from, esriSegmentExtension.esriNoExtension, out double fx, out double fy);
            result.Add((fx, fy));
            double walked = 0;
            foreach (var s in line)
            {
                walked += s.Length;
                if (walked > from && walked < to) result.Add((s.BX, s.BY));
            }
            PointAt(line, to, esriSegmentExtension.esriNoExtension, out double tx, out double ty);
            result.Add((tx, ty));
            return result;
        }

        /// <summary>Twice the signed area: positive for counter-clockwise vertices.</summary>
        public static double SignedArea2(List<PointClass> ring)
        {
            double sum = 0;
            for (int i = 0; i + 1 < ring.Count; i++) sum += ring[i].X * ring[i + 1].Y - ring[i + 1].X * ring[i].Y;
            if (ring.Count > 2 && !CurveBase.Same(ring[0], ring[ring.Count - 1]))
                sum += ring[ring.Count - 1].X * ring[0].Y - ring[0].X * ring[ring.Count - 1].Y;
            return sum;
        }
    }
}
