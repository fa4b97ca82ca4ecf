/*
 * An indexed, enumerable list of IPoint2D points on a construct object, with calls to add one
 * point, add a range and clear. It converts its points to System.Drawing points through a viewport
 * converter.
 */
using System.Collections.Generic;
using System.Drawing;

namespace FOG.Interfaces
{
    public interface IGroundLevelObject : IConstructObject, INetworkIdentifiable, IEnumerable<IPoint2D>
    {
        new IPoint2D this[int index] { get; set; }
         
        int Count { get;}

        void Add(IPoint2D point2D);

        void AddRange(IEnumerable<IPoint2D> points);
        
        IList<Point> GetViewPortPoints(IViewPortDeviceConverter viewPortConverter);

        void Clear();
    }
}
