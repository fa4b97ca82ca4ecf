/*
 * Holds one input polyline together with its integer identifier; both properties stay writable
 * after construction.
 */
using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
    public class InputLine
    {
        #region Public stuff

        public InputLine(int oid, IEnginePolyline shape)
        {
            Oid = oid;
            Shape = shape;
        }

        public IEnginePolyline Shape { get; set; }

        public int Oid { get; set; }
        #endregion    
    }

}
