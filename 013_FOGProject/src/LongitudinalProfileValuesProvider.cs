using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Longitudinal profile values provider class.
    /// </summary>
    public class LongitudinalProfileValuesProvider : ILongitudinalProfileValuesProvider
    {
        #region Variables

        private IFogStructure m_fogStructure;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LongitudinalProfileValuesProvider"/> class.
        /// </summary>
        /// <param name="fogStructure">FOG structure in which the longitudinal profile values are stored.</param>
        public LongitudinalProfileValuesProvider(IFogStructure fogStructure)
        {
            // May be null; the lookups then return nothing instead of throwing.
            m_fogStructure = fogStructure;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Looks up an object by group name and OID; returns null when the structure, the factory
        /// or the group is missing.
        /// </summary>
        private IFogObject GetFOGObject(string groupName, int oid)
        {
            if (m_fogStructure != null &&
                m_fogStructure.ObjectGroupFactory != null)
            {
                IFogObjectGroup objectGroup = m_fogStructure.ObjectGroupFactory.GetGroup(groupName);

                if (objectGroup != null)
                {
                    return objectGroup.GetObject(oid);
                }
            }

            return null;
        }

        /// <summary>
        /// Get values of specified Fog element internally.
        /// </summary>
        /// <param name="paramKey">Actual key parameter.</param>
        /// <param name="ownerObject">The owner element.</param>
        /// <param name="fogObject">Requested Fog element.</param>
        /// <param name="fogFieldName">Fog element member's name that values are requested.</param>
        /// <returns>Requested value of the specified element.</returns>
        protected virtual object GetValueInternal(string paramKey, IConstructObject ownerObject,
                                                  IFogObject fogObject, string fogFieldName)
        {
            return fogObject.GetValue(fogFieldName);
        }

        #endregion

        #region ILongitudinalProfileValuesProvider members

        /// <summary>
        /// Get values of specified Fog element.
        /// </summary>
        /// <param name="ownerObject">The owner element.</param>
        /// <param name="tableRowName">Longitudinal profile table row name.</param>
        /// <param name="elementName">Fog element name.</param>
        /// <param name="fieldNames">Fog element member's names that values are requested.</param>
        /// <returns>Requested value of the specified element in object array.</returns>
        public object[] GetValues(IConstructObject ownerObject, string tableRowName, string elementName,
                                  string[] fieldNames)
        {
            // Null or empty field names, or a missing object, give an empty array, never null.
            if (fieldNames != null && fieldNames.Length > 0)
            {
                // The owner object must not be null, because its OID is read before any check.
                IFogObject fogObject = GetFOGObject(elementName, ((INetworkIdentifiableEx)ownerObject).OID);

                if (fogObject != null)
                {
                    object[] values = new object[fieldNames.Length];

                    for (int i = 0; i < fieldNames.Length; i++)
                    {
                        // The result array keeps the order of fieldNames, so values[i] belongs to
                        // fieldNames[i].
                        values[i] = GetValueInternal(tableRowName, ownerObject, fogObject, fieldNames[i]);
                    }

                    return values;
                }
            }

            return new object[0];
        }

        /// <summary>
        /// Get values of specified Fog element.
        /// </summary>
        /// <param name="ownerObject">The owner element.</param>
        /// <param name="tableRowName">Longitudinal profile table row name.</param>
        /// <param name="elementName">Fog element name.</param>
        /// <param name="fieldName">Fog element member's names that values are requested.</param>
        /// <returns>Requested value of the specified element in object array.</returns>
        public object GetUnformattedValues(IConstructObject ownerObject, string tableRowName, string elementName,
                                           string fieldName)
        {
            // Bypasses GetValueInternal, so overrides that format values have no effect here.
            IFogObject fogObject = GetFOGObject(elementName, ((INetworkIdentifiableEx)ownerObject).OID);

            if (fogObject != null)
            {
                return fogObject.GetValue(fieldName);
            }

            return null;
        }

        #endregion
    }
}
