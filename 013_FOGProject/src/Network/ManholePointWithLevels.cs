/*
 * Pairs a manhole identifier, fixed at construction, with a settable point, alongside the
 * inherited ManholeLevels members.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Network
{
    public class ManholePointWithLevels : ManholeLevels
    {
        #region Ctor

        public ManholePointWithLevels(string id) 
        {
            ID = id;
        }

        #endregion

        #region Properties

        public string ID { get; private set; }

        public IPoint Point { get; set; }

        #endregion
    }
}
