/*
 * Keeps static results keyed by their ID so they can be added, looked up by ID and enumerated, and
 * empties the store when disposed.
 */
using System;
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    internal class He7NativeStaticResultsCollection<T> : IHe7NativeStaticResultsCollection<T>, IDisposable
        where T : class, IDistinguishable
    {
        private Dictionary<string, T> m_staticResults = new Dictionary<string, T>();

        ~He7NativeStaticResultsCollection()
        {
            Dispose(false);
        }

        /// <summary>
        /// A result whose ID is already stored replaces the earlier one, so the last one added
        /// wins.
        /// </summary>
        public void Add(T staticResult) 
            => m_staticResults[ staticResult.ID ] = staticResult;

        /// <summary>
        /// An unknown ID yields null rather than throwing, since T is a reference type.
        /// </summary>
        public T GetStaticResult(string id) 
            =>  m_staticResults.ContainsKey( id )
                    ?   m_staticResults[ id ]
                    :   default(T);

        public IEnumerable<T> StaticResults => m_staticResults.Values;

        #region "IDisposable"

        public void Dispose() 
            => Dispose( true );

        /// <summary>
        /// Only an explicit Dispose call clears the dictionary and suppresses finalization; the
        /// finalizer path just drops the reference.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( m_staticResults != null )
                    m_staticResults.Clear();

                GC.SuppressFinalize(this);
            }
            m_staticResults = null;
        }

        #endregion

    }
}
