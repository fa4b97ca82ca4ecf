/*
 * Maps a key type to an implementing type, which must be assignable to the registry's interface.
 * It creates instances of that type on request through its parameterless constructor.
 */
using System;
using System.Collections.Generic;

namespace FOG.Project.Dockables
{
    public class TypeImplementationRegistry<TImplementationInterface> where TImplementationInterface : class
    {
        private readonly Dictionary<Type, Type> m_dockableWindowImplementations = new Dictionary<Type, Type>();

        public void RegisterImplementation<T>(Type implementingType)
        {
            // Checked at registration so that GetImplementation's cast cannot fail later. A null
            // type also fails this check.
            if (typeof(TImplementationInterface).IsAssignableFrom(implementingType) == false)
            {
                throw new ArgumentOutOfRangeException(
                    "implementingType", "Implementation must inherit " + typeof(TImplementationInterface).Name);
            }

            // Indexer assignment replaces an earlier registration for the same key instead of
            // throwing.
            m_dockableWindowImplementations[typeof(T)] = implementingType;
        }

        public Type GetImplementingType<T>()
        {
            Type resultType;
            // Leaves resultType null when nothing is registered for T.
            m_dockableWindowImplementations.TryGetValue(typeof(T), out resultType);
            return resultType;
        }

        public TImplementationInterface GetImplementation<T>()
        {
            Type impl = GetImplementingType<T>();

            if (impl != null)
            {
                return (TImplementationInterface)Activator.CreateInstance(impl);
            }

            // An unregistered key yields null, since the interface type is constrained to classes.
            return default(TImplementationInterface);
        }
    }
}
