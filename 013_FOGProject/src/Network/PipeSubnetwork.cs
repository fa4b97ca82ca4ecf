using System.Collections.Generic;
using System.Xml.Serialization;

namespace FOG.Project.Network
{
    /// <summary>
    /// Represents subnetwork
    /// </summary>
    public class PipeSubnetwork
    {
        /// <summary>
        /// Manhole IDs from every added pipe let IsConnectedToPipe test membership by a shared end
        /// manhole.
        /// </summary>
        private readonly HashSet<string> m_manholeIds = new HashSet<string>();
        private readonly HashSet<int> m_pipeOids = new HashSet<int>();

        public PipeSubnetwork()
        {
            Pipes = new List<NetworkPipe>();
            // A new subnetwork starts flagged as having an issue until a derived class clears it
            // in UpdateVisibilityState.
            HasIssue = true;
        }

        /// <summary>
        /// Gets the pipes.
        /// </summary>
        /// <value>The pipes.</value>
        [XmlIgnore]
        public List<NetworkPipe> Pipes { get; }

        /// <summary>
        /// Determines whether the sibnetwork is connected to the specified pipe.
        /// </summary>
        /// <param name="pipe">The pipe.</param>
        public bool IsConnectedToPipe(NetworkPipe pipe)
        {
            // A pipe counts as connected when either of its end manholes already belongs to this
            // subnetwork.
            return m_manholeIds.Contains(pipe.FromManholeID)
                   || m_manholeIds.Contains(pipe.ToManholeID);
        }

        /// <summary>
        /// Adds the specified pipe to subnetwork.
        /// </summary>
        /// <param name="pipe">The pipe.</param>
        public void Add(NetworkPipe pipe)
        {
            // Pipes is a list, so adding the same pipe twice lists it twice, while the OID and
            // manhole sets keep one entry each.
            Pipes.Add(pipe);
            m_pipeOids.Add(pipe.OID);
            if (!m_manholeIds.Contains(pipe.FromManholeID))
            {
                m_manholeIds.Add(pipe.FromManholeID);    
            }
            if (!m_manholeIds.Contains(pipe.ToManholeID))
            {
                m_manholeIds.Add(pipe.ToManholeID);
            }
        }

        /// <summary>
        /// Adds pipes from subnetwork to subnetwork
        /// </summary>
        /// <param name="subnetwork">The subnetwork.</param>
        public void AddSubnetwork(PipeSubnetwork subnetwork)
        {
            // Pipes are copied one by one through Add so the manhole and OID lookups stay in step
            // with the list.
            foreach (NetworkPipe networkPipe in subnetwork.Pipes)
            {
                Add(networkPipe);
            }
        }

        /// <summary>
        /// Determines whether the specified oid has pipe.
        /// </summary>
        /// <param name="oid">The oid.</param>
        public bool ContainsPipe(int oid)
        {
            return m_pipeOids.Contains(oid);
        }

        /// <summary>
        /// Обновляет состояние визуализации для представляемого
        /// сабнетворка. Устанавливает свойство <see cref="HasIssue"/>
        /// </summary>
        public virtual void UpdateVisibilityState()
        {
            // The base class always reports an issue; derived subnetworks decide the real state.
            HasIssue = true;
        }

        /// <summary>
        /// Определяет наличие "трабл" в сабнетворке
        /// </summary>
        [XmlIgnore]
        public bool HasIssue { get; protected set; }
    }

    /// <summary>
    /// Фабрика для производных экземпляров сабнетворка
    /// </summary>
    public class PipeSubnetworkFactory
    {
        /// <summary>
        /// Override to return a derived subnetwork with its own issue rule.
        /// </summary>
        public virtual PipeSubnetwork CreatePipeSubnetwork()
        {
            return new PipeSubnetwork();
        }
    }
}
