/*
 * Generates IDs for split pieces. InitializeWithExistingIds builds a sequence strategy over an
 * element's existing IDs and reads the ID field's length limit. ResetGenerator sets the original
 * ID and restarts the sequence, and each later request derives the next unique ID from that
 * original. InitializeWithExistingIds must run first, because the other methods use the strategy
 * it creates.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.Catchment.Split
{
    public class FogSplitNamingStrategy : IFogSplitNamingStrategy
    {
        private IFogNamingStrategy m_strategy;
        private int m_maxIdLength;

        private string m_originalId;

        private readonly IFogNamingStrategyFactory m_namingStrategyFactory;

        public FogSplitNamingStrategy([NotNull]IFogNamingStrategyFactory namingStrategyFactory)
        {
            m_namingStrategyFactory = namingStrategyFactory;
        }

        public void InitializeWithExistingIds([NotNull]IFogElement element)
        {
            if(element == null) {
                throw new ArgumentNullException("element");
            }
            m_strategy = m_namingStrategyFactory.CreateSequenceNamingStrategy(element);
            // A text ID field limits IDs to its field length, while an integer ID field imposes no
            // length limit.
            m_maxIdLength = element.Fields.IDField.ESRIFieldType != esriFieldType.esriFieldTypeInteger 
                ? element.Fields.IDField.ESRIField.Length 
                : int.MaxValue;
        }

        public void ResetGenerator(string originalId)
        {
            m_originalId = originalId;
            m_strategy.ResetGenerator();
        }

        public string GetIdForSplittingResult()
        {
            string result = m_strategy.GetNextUniqueId(m_originalId);
            // For example, with a text ID field of length 10, an 11-character result throws
            // NotApplicableDataException naming the original ID and the limit.
            if (result.Length > m_maxIdLength)
            {
                throw new NotApplicableDataException(String.Format(Resources.ID_OF_AREA_IS_TOO_LONG_TO_ADD_PREFIX_FOR_SPLIT_TEMPLATE, m_originalId, m_maxIdLength));
            }

            return result;
        }

        /// <summary>
        /// Also registers the ID with the sequence strategy, so later requests treat it as an
        /// existing ID.
        /// </summary>
        public string GetAndRegisterNewIdForSplittingResult()
        {
            string result = GetIdForSplittingResult();
            m_strategy.AppendNewlyCreatedId(result);
            return result;
        }
    }
}
