/*
 * Describes one cross-section kind: its caption, type code, flags for editing, creating, deleting,
 * standardizing and allowed open statuses, and the type codes it may be converted into. Its table
 * formats are stored twice, in a dictionary for lookup by format code and in a list that keeps the
 * order of AddDataFormat calls. New instances allow all open statuses and deletion, and start with
 * no conversion targets; the other flags start false.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class He7CrossSectionType
    {
        private readonly Dictionary<CrossSectionFormat, He7CrossSectionDataFormat> m_tableLayoutsByFormat =
            new Dictionary<CrossSectionFormat, He7CrossSectionDataFormat>();
        private readonly List<He7CrossSectionDataFormat> m_tableLayouts =
            new List<He7CrossSectionDataFormat>();

        public He7CrossSectionType(CrossSectionClassType typeCode, string caption)
        {
            Caption = caption;
            TypeCode = typeCode;
            TypesToConvertInto = new List<CrossSectionClassType>();
            AllowedCrossSectionOpenStatuses = CrossSectionOpenStatuses.All;
            CanDeleteItems = true;
        }

        public string Caption { get; private set; }
        public CrossSectionClassType TypeCode { get; private set; }
        public bool IsEditable { get; set; }
        public bool CanCreateNewItems { get; set; }
        public bool CanDeleteItems { get; set; }
        public CrossSectionOpenStatuses AllowedCrossSectionOpenStatuses { get; set; }
        public bool CanStandardize { get; set; }
        public IList<CrossSectionClassType> TypesToConvertInto { get; private set; }

        public void AddDataFormat(He7CrossSectionDataFormat dataFormat)
        {
            // Dictionary.Add throws ArgumentException on a duplicate format before the list is
            // touched, so both collections stay in step.
            m_tableLayoutsByFormat.Add(dataFormat.Format, dataFormat);
            m_tableLayouts.Add(dataFormat);
        }

        /// <summary>
        /// Returns null for an unregistered format instead of throwing.
        /// </summary>
        public He7CrossSectionDataFormat GetFormatByCode(CrossSectionFormat format)
        {
            He7CrossSectionDataFormat tableFormat = null;
            m_tableLayoutsByFormat.TryGetValue(format, out tableFormat);
            return tableFormat;
        }

        /// <summary>
        /// Yields the formats in the order they were added.
        /// </summary>
        public IEnumerable<He7CrossSectionDataFormat> DataFormats
        {
            get
            {
                return m_tableLayouts;
            }
        }
    }
}
