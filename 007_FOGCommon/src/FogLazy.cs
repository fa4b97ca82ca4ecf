using System;

namespace FOG.Common
{
    /// <summary>
    /// A value made by the factory the first time it is asked for, then kept.
    /// </summary>
    public class FogLazy<T>
    {
        private readonly Func<T> m_factory;
        private bool m_isCreated;
        private T m_item;

        public FogLazy(Func<T> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }
            m_factory = factory;
        }

        public bool IsCreated
        {
            get { return m_isCreated; }
        }

        public T Item
        {
            get
            {
                if (!m_isCreated)
                {
                    m_item = m_factory();
                    m_isCreated = true;
                }
                return m_item;
            }
        }
    }
}
