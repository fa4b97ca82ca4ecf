/*
 * Supplies the base network statistics constructor with the four HystemExtran7 statistics items
 * and the list of element names those statistics work with. NetworkPrecision is passed only to the
 * hydraulic information item, so it has to be set before the items are requested. The element-name
 * list is built on first access and then cached.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Network.Statistics;
using FOG.Project.Network;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    internal sealed class He7NetworkStatisticsConstructor : FogNetworkStatisticsConstructor
    {
        #region properties
        /// <summary>
        /// Copied into He7HydraulicInformationStatistics when the items are created; changing it
        /// later does not affect items already returned.
        /// </summary>
        public int NetworkPrecision
        {
            get;
            set;
        }

        #region overrides
        protected override IList<INetworkStatisticsItem> GetNetworkStatisticsItems()
        {
            // Each call builds a new list with new item instances.
            return new List<INetworkStatisticsItem>() 
            { 
                new He7ElementNumberStatistics(),
                new He7AreasNumberStatistics(),
                new He7AreaSizeStatistics(),
                new He7HydraulicInformationStatistics { NetworkPrecision = NetworkPrecision }
            };
        }
        
        protected override IList<string> StatisticsMemeberElementNames
        {
            get
            {
                // Built only on the first read; later reads return the same list instance, so a
                // change a caller makes to it persists.
                if (m_necessaryLayersName == null)
                {
                    m_necessaryLayersName = new List<string>() { StructureConstants.Manholes.ELEMENT_NAME, StructureConstants.Pipes.ELEMENT_NAME, He7StructureConstants.Orifices.ELEMENT_NAME,
                    StructureConstants.Pumps.ELEMENT_NAME, He7StructureConstants.Weirs.ELEMENT_NAME, He7StructureConstants.Basins.ELEMENT_NAME, He7StructureConstants.Outlets.ELEMENT_NAME, 
                    StructureConstants.Catchments.ELEMENT_NAME, He7StructureConstants.Buildings.ELEMENT_NAME, He7StructureConstants.Roads.ELEMENT_NAME, 
                    He7StructureConstants.Greens.ELEMENT_NAME, He7StructureConstants.Waters.ELEMENT_NAME };
                }

                return m_necessaryLayersName;
            }
        }
        #endregion
        #endregion

    }
}
