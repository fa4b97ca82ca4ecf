/*
 * Hands out new unique ids for one element one at a time, fetching them from the element in
 * batches of the size given to Initialize.
 */
using System.Collections.Generic;
using FOG.Project.Structure;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Controls;
using FOG.Common;

namespace FOG.Project.Network
{
    public class FogElementNamesProvider
    {
        int m_capacity = 0;
        IList<string> m_newNames = null;

        public IFogProject Project { get; set; }
        public IFogElement Element { get; set; }

        public void Initialize(int capacity)
        {
            this.m_capacity = capacity;
            this.m_newNames = this.Element.GetNewUniqueIds(this.m_capacity);
        }

        public string GetNextName()
        {
            // Element must be set and Initialize called first; once a batch is used up, a fresh
            // batch of the same size is fetched.
            if (this.m_newNames.Count == 0)
                this.m_newNames = this.Element.GetNewUniqueIds(this.m_capacity);

            string str = this.m_newNames[0];
            this.m_newNames.RemoveAt(0);
            return str;
        }
    }
}
