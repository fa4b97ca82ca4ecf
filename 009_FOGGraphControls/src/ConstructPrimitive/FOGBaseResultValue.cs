/*
 * Pairs a result address with its content; both start as null and are set by whoever builds the
 * value, such as AddBaseResultValue.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class FOGBaseResultValue : IFOGBaseResultValue
    {
        #region Constructor

        public FOGBaseResultValue()
        {
            Content = null;
            Address = null;
        }

        #endregion
         
        #region Implementation of IFOGBaseResultValue

        public IFOGBaseResultAddress Address { get; set; }
        public IFOGBaseResultContent Content { get; set; }

        #endregion
    }
}
