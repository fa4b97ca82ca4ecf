/*
 * A result element holding one content value instead of a list. Every constructor passes name,
 * caption, unit and z-order to the base element, then calls Initialize. That creates a fresh
 * content object, so Content is not null after construction until a caller replaces it.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class FOGValueResultElement : FogResultCurveElement, IFOGValueResultElement
    {
        #region Constructors

        public FOGValueResultElement(string name) : base(name)
        {
            Initialize();
        }

        public FOGValueResultElement(string name, string caption) : base(name, caption)
        {
            Initialize();
        }

        public FOGValueResultElement(string name, string caption, string unit) : base(name, caption, unit)
        {
            Initialize();
        }

        public FOGValueResultElement(string name, string caption, string unit, int zOrder) : base(name, caption, unit, zOrder)
        {
            Initialize();
        }

        private void Initialize()
        {
            Content = new FOGBaseResultContent();
        }

        #endregion

        #region Properties

        public IFOGBaseResultContent Content { get; set; }

        #endregion
    }
}
