/*
 * Describes a cross-section by its type code and, for special sections and open channels, by a
 * custom ID that points at a row in a geodatabase feature class. Setting the type, directly or
 * from a raw field value, also sets its fixed width-to-height ratio, and the Is... properties
 * classify the type for callers. Initialize must run before the standardized flag is read. It
 * finds the custom row and records whether that row exists and is standardized, and
 * GetSpecialSectionSize then uses this. Areas come from fixed per-type coefficients for standard
 * types, or from the loaded custom cross section, while static helpers convert raw values and
 * build type query clauses.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7
{
    public class He7CrossSectionName
    {
        /// <summary>
        /// Maps each type to a display label, and several types share one label (all egg variants
        /// use the egg label, for example). Unspecified has no entry, so a lookup for it finds no
        /// key. As a SortedDictionary it enumerates in enum value order.
        /// </summary>
        public static readonly SortedDictionary<He7StandardCrossSections, string> CrossSectionAliases
            = new SortedDictionary<He7StandardCrossSections, string>()
        {
            { He7StandardCrossSections.Circular, Resources.CROSS_SECTION_CIRCLE_LABEL },
            { He7StandardCrossSections.Rectangle, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.Egg, Resources.CROSS_SECTION_EGG_LABEL },
            { He7StandardCrossSections.Horseshoe, Resources.CROSS_SECTION_HO_LABEL },
            { He7StandardCrossSections.Halfshell, Resources.CROSS_SECTION_CIRCLE_LABEL },
            { He7StandardCrossSections.CircularStretched, Resources.CROSS_SECTION_CIRCLE_LABEL},
            { He7StandardCrossSections.CircularInflated, Resources.CROSS_SECTION_CIRCLE_LABEL},
            { He7StandardCrossSections.EggInflated, Resources.CROSS_SECTION_EGG_LABEL },
            { He7StandardCrossSections.EggWide, Resources.CROSS_SECTION_EGG_LABEL },
            { He7StandardCrossSections.EggPressed, Resources.CROSS_SECTION_EGG_LABEL },
            { He7StandardCrossSections.Dragon, Resources.CROSS_SECTION_CIRCLE_LABEL },
            { He7StandardCrossSections.HorseShoeDin, Resources.CROSS_SECTION_HO_LABEL },
            { He7StandardCrossSections.HorseShoeInfalted, Resources.CROSS_SECTION_HO_LABEL },
            { He7StandardCrossSections.HorseShoePressed, Resources.CROSS_SECTION_HO_LABEL },
            { He7StandardCrossSections.HorseShoeStretched, Resources.CROSS_SECTION_HO_LABEL },
            { He7StandardCrossSections.HorseShoePressed_2_1, Resources.CROSS_SECTION_HO_LABEL },
            { He7StandardCrossSections.Cap, Resources.CROSS_SECTION_CAP_LABEL },
            { He7StandardCrossSections.Parable, Resources.CROSS_SECTION_PARABEL_LABEL },
            { He7StandardCrossSections.RectangularSb_2_1, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularSb_1_1, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularSb_1_2, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularShb_2_1_02, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularShb_1_1_02, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularShb_1_2_02, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularShb_2_1_04, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularShb_1_1_04, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.RectangularShb_1_2_04, Resources.CROSS_SECTION_RECTANGLE_LABEL },
            { He7StandardCrossSections.Pipeline, Resources.CROSS_SECTION_CIRCLE_LABEL },
            { He7StandardCrossSections.SpecialSection, Resources.CROSS_SECTION_SPECIAL_PROFILE_LABEL },
            { He7StandardCrossSections.OpenChanel, Resources.CROSS_SECTION_OPEN_CHANNEL_LABEL },
            { He7StandardCrossSections.Trapezoid, Resources.CROSS_SECTION_TRAPEZIOD_LABEL },
            { He7StandardCrossSections.DoubleTrapezoid, Resources.CROSS_SECTION_DOUBLE_TRAPEZIOD_LABEL }
        };
        /// <summary>
        /// The three types listed here are the ones not given by a fixed shape. Compare
        /// IsCustomIdRequired, which covers only SpecialSection and OpenChanel.
        /// </summary>
        public static readonly HashSet<He7StandardCrossSections> CustomCrossSectionTypes
            = new HashSet<He7StandardCrossSections>
            {
                He7StandardCrossSections.DoubleTrapezoid,
                He7StandardCrossSections.SpecialSection,
                He7StandardCrossSections.OpenChanel
            };

        /// <summary>
        /// Write-only entry point for raw values such as a field value or a string. Anything that
        /// cannot be converted becomes Unspecified, and the assignment goes through SectionType so
        /// that the ratio is refreshed too.
        /// </summary>
        public object SectionTypeAsObject
        {
            set
            {
                SectionType = ConvertToCrossSectionType(value);
            }
        }

        /// <summary>
        /// Assigned only in the SectionType setter, so WidthToHeightRatio stays in step with it.
        /// </summary>
        private He7StandardCrossSections m_type;
        public He7StandardCrossSections SectionType
        {
            get
            {
                return m_type;
            }
            // Every assignment derives WidthToHeightRatio again: Egg gives 2/3 ≈ 0.667 and
            // HorseShoeDin gives 4/3. Pipeline, SpecialSection, OpenChanel and Unspecified have no
            // table entry and give null.
            set
            {
                m_type = value;

                double ratio;
                if (m_widthHeightRatio.TryGetValue(m_type, out ratio))
                {
                    WidthToHeightRatio = ratio;
                }
                else
                {
                    WidthToHeightRatio = null;
                }
            }
        }

        /// <summary>
        /// Matched against the CrossSectionId field of the special or open-channel table. It
        /// matters only when IsCustomIdRequired, and IsInvalid reports it missing for those types.
        /// </summary>
        public string CustomSectionId { get; set; }

        /// <summary>
        /// Changes only as a side effect of setting SectionType; null means the type has no entry
        /// in the ratio table.
        /// </summary>
        public double? WidthToHeightRatio { get; private set; }

        /// <summary>
        /// Read by the SectionType setter. Rectangle, Trapezoid and DoubleTrapezoid hold 0.0 as a
        /// real entry, so their ratio is 0 and not null.
        /// </summary>
        private static readonly Dictionary<He7StandardCrossSections, double> m_widthHeightRatio
            = new Dictionary<He7StandardCrossSections, double>
            {
                { He7StandardCrossSections.Circular,                1.0 },
                { He7StandardCrossSections.Rectangle,               0.0 },
                { He7StandardCrossSections.Egg,                     2.0 / 3.0 },
                { He7StandardCrossSections.Horseshoe,               1.2 },
                { He7StandardCrossSections.Halfshell,               2.0 },
                { He7StandardCrossSections.CircularStretched,       0.8 },
                { He7StandardCrossSections.CircularInflated,        2.0 / 3.0 },
                { He7StandardCrossSections.EggInflated,             4.0 / 7.0 },
                { He7StandardCrossSections.EggWide,                 0.8 },
                { He7StandardCrossSections.EggPressed,              1.0 },
                { He7StandardCrossSections.Dragon,                  1.0 },
                { He7StandardCrossSections.HorseShoeDin,            4.0 / 3.0 },
                { He7StandardCrossSections.HorseShoeInfalted,       1.0 },
                { He7StandardCrossSections.HorseShoePressed,        1.6 },
                { He7StandardCrossSections.HorseShoeStretched,      1.1428571428571428571 },
                { He7StandardCrossSections.HorseShoePressed_2_1,    2.0 },
                { He7StandardCrossSections.Cap,                     0.8 },
                { He7StandardCrossSections.Parable,                 1.0 },
                { He7StandardCrossSections.RectangularSb_2_1,       2.0 },
                { He7StandardCrossSections.RectangularSb_1_1,       1.0 },
                { He7StandardCrossSections.RectangularSb_1_2,       1.0 / 2.0 },
                { He7StandardCrossSections.RectangularShb_2_1_02,   2.0 },
                { He7StandardCrossSections.RectangularShb_1_1_02,   1.0 },
                { He7StandardCrossSections.RectangularShb_1_2_02,   1.0 / 2.0 },
                { He7StandardCrossSections.RectangularShb_2_1_04,   2.0 },
                { He7StandardCrossSections.RectangularShb_1_1_04,   1.0 },
                { He7StandardCrossSections.RectangularShb_1_2_04,   1.0 / 2.0 },
                { He7StandardCrossSections.Trapezoid,               0.0 },
                { He7StandardCrossSections.DoubleTrapezoid,         0.0}
            };
        /// <summary>
        /// Types for which IsSupportWidth is true. Circular, EggPressed, Dragon, HorseShoeInfalted,
        /// Parable, the 1_1 rectangular variants, DoubleTrapezoid, SpecialSection and OpenChanel
        /// are absent, while Pipeline and Trapezoid are present.
        /// </summary>
        private static readonly HashSet<He7StandardCrossSections> m_rectangularDomainValues
            = new HashSet<He7StandardCrossSections>()
            {
                He7StandardCrossSections.Rectangle,
                He7StandardCrossSections.Egg,
                He7StandardCrossSections.Horseshoe,
                He7StandardCrossSections.Halfshell,
                He7StandardCrossSections.CircularStretched,
                He7StandardCrossSections.CircularInflated,
                He7StandardCrossSections.EggInflated,
                He7StandardCrossSections.EggWide,
                He7StandardCrossSections.HorseShoeDin,
                He7StandardCrossSections.HorseShoePressed,
                He7StandardCrossSections.HorseShoeStretched,
                He7StandardCrossSections.HorseShoePressed_2_1,
                He7StandardCrossSections.Cap,
                He7StandardCrossSections.RectangularSb_2_1,
                He7StandardCrossSections.RectangularSb_1_2,
                He7StandardCrossSections.RectangularShb_2_1_02,
                He7StandardCrossSections.RectangularShb_1_2_02,
                He7StandardCrossSections.RectangularShb_2_1_04,
                He7StandardCrossSections.RectangularShb_1_2_04,
                He7StandardCrossSections.Pipeline,
                He7StandardCrossSections.Trapezoid
            };

        /// <summary>
        /// Both flags stay false until Initialize finds the matching custom row.
        /// IsStandardizedSpecialSection reads the first, and through it so do IsSupportHeight and
        /// GetSpecialSectionSize; IsExistingSpecialCrossSection reads the second.
        /// </summary>
        private bool m_isStandardized = false;
        private bool m_isExistingSpecialCrossSection = false;

        /// <summary>
        /// Looks up the row for CustomSectionId in the table chosen by ElementName and caches
        /// whether it exists and its Standardized value, so call it after SectionType and
        /// CustomSectionId are set. When no row matches, both flags keep whatever they held before.
        /// </summary>
        public void Initialize(IFogStructure structure)
        {
            // do not proceed if this is neither a special case nor an open channel
            if(!IsSpecialCrossSection && !IsOpenChannel)
            {
                return;
            }

            IQueryFilter filter = null;
            try
            {
                var element = structure[ElementName];
                // Single quotes in the ID are doubled so the value stays one SQL string literal,
                // e.g. A'1 becomes 'A''1'. A null ID searches for the empty string.
                filter = GdbUtils.CreateQueryFilter(string.Empty,
                    string.Format("{0}='{1}'", element.Fields.FindESRIName("CrossSectionId"), (CustomSectionId ?? string.Empty).Replace("'", "''")));
                using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, filter, true))
                {
                    // Only the first matching row is read. Convert.ToBoolean throws if the
                    // Standardized value cannot be converted, for example DBNull.
                    if(cursor.GetNext())
                    {
                        m_isExistingSpecialCrossSection = true;
                        m_isStandardized = Convert.ToBoolean(
                            element.GetRowValue(cursor.CurrentRow, "Standardized"));
                    }
                }
            }
            finally
            {
                // The COM filter is released even when the lookup throws; the cursor is disposed
                // by its using block.
                CommonUtils.ReleaseComObject(filter);
            }
        }
        /// <summary>
        /// Fills width and height for special sections and open channels and leaves both 0 for
        /// other types. For a standardized special section, the stored width is multiplied by
        /// predefinedHeight and the height becomes predefinedHeight. For example, a stored width of
        /// 0.8 with predefinedHeight 2 gives width 1.6 and height 2. Without a prior Initialize the
        /// standardized flag is still false, so the raw size is returned.
        /// </summary>
        public void GetSpecialSectionSize(IFogStructure structure, out double width, out double height, double predefinedHeight = 1.0)
        {
            width = 0;
            height = 0;
            if (IsSpecialCrossSection)
            {
                // The real size is read first even for standardized sections, because the stored
                // width is the value that gets scaled.
                GetRealSpecialSectionSize(structure["SpecialCrossSection"], out width, out height);
                if(IsStandardizedSpecialSection)
                {
                    width = width * predefinedHeight;
                    height = predefinedHeight;
                }
            }
            else if(IsOpenChannel)
            {
                // Open-channel sizes are never rescaled.
                GetOpenChannelSize(structure["OpenWaterChannel"], out width, out height);
            }
        }
        /// <summary>
        /// This and GetOpenChannelSize both run the same lookup; only the element passed in
        /// differs.
        /// </summary>
        private void GetRealSpecialSectionSize(IFogElement specialSectionElement, out double width, out double height)
        {
            GetCrossSectionSize(specialSectionElement, out width, out height);
        }
        private void GetOpenChannelSize(IFogElement openChannelElement, out double width, out double height)
        {
            GetCrossSectionSize(openChannelElement, out width, out height);
        }
        /// <summary>
        /// Reads the size of the custom row matching CustomSectionId, and both values stay 1.0 when
        /// no row matches. For a matching row, height comes from its Height field and width is the
        /// largest X among the shape's points, starting from 0. X values 0, 0.4 and 1.2 give width
        /// 1.2, and if every X is negative the width stays 0. A shape that is not a point
        /// collection yields width 0 and height 0.
        /// </summary>
        private void GetCrossSectionSize(IFogElement crsElement, out double width, out double height)
        {
            width = 1.0;
            height = 1.0;
            IQueryFilter filter = null;
            try
            {
                filter = GdbUtils.CreateQueryFilter(string.Empty,
                    string.Format("{0}='{1}'", crsElement.Fields.FindESRIName("CrossSectionId"), (CustomSectionId ?? string.Empty).Replace("'", "''")));
                using (var cursor = FOGCursor.MakeSearchCursor(crsElement.ESRIFeatureClass, filter, true))
                {
                    if (cursor.GetNext())
                    {
                        width = 0;
                        height = Convert.ToDouble(
                            crsElement.GetRowValue(cursor.CurrentRow, "Height"));
                        // the biggest X value of a point in the points collection represents the width of the special section
                        var pointCollection = cursor.CurrentFeature.Shape as ESRI.ArcGIS.Geometry.IPointCollection;
                        if (pointCollection != null)
                        {
                            for (int idx = 0; idx < pointCollection.PointCount; idx++)
                            {
                                width = Math.Max(width, pointCollection.get_Point(idx).X);
                            }
                        }
                        else
                        {
                            height = 0.0;
                        }
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(filter);
            }
        }
        
        /// <summary>
        /// Unspecified, SpecialSection, OpenChanel, Trapezoid and DoubleTrapezoid count as
        /// non-standard. So Trapezoid is excluded here, although it has an entry in the ratio table
        /// and in m_rectangularDomainValues.
        /// </summary>
        public bool IsCrossSectionStandard
        {
            get
            {
                return SectionType != He7StandardCrossSections.SpecialSection && 
                    SectionType != He7StandardCrossSections.Unspecified &&
                    SectionType != He7StandardCrossSections.OpenChanel &&
                    SectionType != He7StandardCrossSections.Trapezoid &&
                    SectionType != He7StandardCrossSections.DoubleTrapezoid;
            }
        }

        /// <summary>
        /// The section is invalid if its type is Unspecified, or if it is a special section or open
        /// channel whose custom ID is null or empty. A non-empty ID is not checked against the
        /// table here.
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                return SectionType == He7StandardCrossSections.Unspecified ||
                    ((IsSpecialCrossSection || IsOpenChannel) && string.IsNullOrEmpty(CustomSectionId));
            }
        }

        /// <summary>
        /// True for the same two types that Initialize and GetSpecialSectionSize act on.
        /// DoubleTrapezoid, though listed in CustomCrossSectionTypes, does not require an ID by
        /// this test.
        /// </summary>
        public bool IsCustomIdRequired
        {
            get
            {
                return IsSpecialCrossSection || IsOpenChannel;
            }
        }

        public bool IsTrapezoid
        {
            get
            {
                return SectionType == He7StandardCrossSections.Trapezoid;
            }
        }

        public bool IsSpecialCrossSection
        {
            get
            {
                return SectionType == He7StandardCrossSections.SpecialSection;
            }
        }

        /// <summary>
        /// Reflects only what Initialize has found; false before Initialize has found a row.
        /// </summary>
        public bool IsExistingSpecialCrossSection
        {
            get
            {
                return m_isExistingSpecialCrossSection;
            }
        }

        public bool IsPipeline
        {
            get
            {
                return SectionType == He7StandardCrossSections.Pipeline;
            }
        }
        public bool IsOpenChannel
        {
            get
            {
                return SectionType == He7StandardCrossSections.OpenChanel;
            }
        }
        /// <summary>
        /// Needs both the SpecialSection type and the Standardized value loaded by Initialize.
        /// </summary>
        public bool IsStandardizedSpecialSection
        {
            get
            {
                return IsSpecialCrossSection && m_isStandardized;
            }
        }
        public bool IsWidthSupportingStandardSection
        {
            get
            {
                return m_rectangularDomainValues.Contains(SectionType);
            }
        }
        /// <summary>
        /// Height is supported by every type except open channels and non-standardized special
        /// sections. Before Initialize, every special section counts as non-standardized.
        /// </summary>
        public bool IsSupportHeight
        {
            get
            {
                return (!IsSpecialCrossSection || IsStandardizedSpecialSection) && !IsOpenChannel;
            }
        }
        /// <summary>
        /// The same as IsWidthSupportingStandardSection, i.e. membership in
        /// m_rectangularDomainValues.
        /// </summary>
        public bool IsSupportWidth
        {
            get
            {
                return IsWidthSupportingStandardSection;
            }
        }

        /// <summary>
        /// Returns a fixed coefficient times height² for each shape, e.g. Circular with height 2
        /// gives 0.785 × 4 = 3.14. Width is used only by Rectangle, whose area is width × height.
        /// Trapezoid and DoubleTrapezoid give 0. So does any type without a case, such as
        /// SpecialSection, OpenChanel or Unspecified, through the final return.
        /// </summary>
        public double GetStandardCrossSectionArea(double width, double height)
        {
            switch (SectionType)
            {
                case He7StandardCrossSections.Circular:
                    return 0.785 * height * height;
                case He7StandardCrossSections.Rectangle:
                    return width * height;
                case He7StandardCrossSections.Egg:
                    return 0.510 * height * height;
                case He7StandardCrossSections.Horseshoe:
                    return 0.951 * height * height;
                case He7StandardCrossSections.Halfshell:
                    return 0.393 * height * height;
                case He7StandardCrossSections.CircularStretched:
                    return 0.663 * height * height;
                case He7StandardCrossSections.CircularInflated:
                    return 0.571 * height * height;
                case He7StandardCrossSections.EggInflated:
                    return 0.448 * height * height;
                case He7StandardCrossSections.EggWide:
                    return 0.611 * height * height;
                case He7StandardCrossSections.EggPressed:
                    return 0.775 * height * height;
                case He7StandardCrossSections.Dragon:
                    return 0.730 * height * height;
                case He7StandardCrossSections.HorseShoeDin:
                    return 1.057 * height * height;
                case He7StandardCrossSections.HorseShoeInfalted:
                    return 0.844 * height * height;
                case He7StandardCrossSections.HorseShoePressed:
                    return 1.239 * height * height;
                case He7StandardCrossSections.HorseShoeStretched:
                    return 0.943 * height * height;
                case He7StandardCrossSections.HorseShoePressed_2_1:
                    return 1.608 * height * height;
                case He7StandardCrossSections.Cap:
                    return 0.702 * height * height;
                case He7StandardCrossSections.Parable:
                    return 0.752 * height * height;
                case He7StandardCrossSections.RectangularSb_2_1:
                    return 1.667 * height * height;
                case He7StandardCrossSections.RectangularSb_1_1:
                    return 0.917 * height * height;
                case He7StandardCrossSections.RectangularSb_1_2:
                    return 0.479 * height * height;
                case He7StandardCrossSections.RectangularShb_2_1_02:
                    return 1.787 * height * height;
                case He7StandardCrossSections.RectangularShb_1_1_02:
                    return 0.947 * height * height;
                case He7StandardCrossSections.RectangularShb_1_2_02:
                    return 0.487 * height * height;
                case He7StandardCrossSections.RectangularShb_2_1_04:
                    return 1.88 * height * height;
                case He7StandardCrossSections.RectangularShb_1_1_04:
                    return 0.970 * height * height;
                case He7StandardCrossSections.RectangularShb_1_2_04:
                    return 0.493 * height * height;
                case He7StandardCrossSections.Pipeline:
                    return 0.785 * height * height;
                case He7StandardCrossSections.Trapezoid:
                    return 0.0;
                case He7StandardCrossSections.DoubleTrapezoid:
                    return 0.0;
            }
            return 0.0;
        }
        /// <summary>
        /// Returns the area of the special or open-channel row for CustomSectionId and throws
        /// InvalidOperationException for any other type. It returns 0 when the ID is empty or no
        /// row matches. Unlike GetSpecialSectionSize, it reads the standardized flag from the
        /// loaded cross section itself, so it does not depend on Initialize.
        /// </summary>
        public double GetCustomCrossSectionArea(IFogStructure structure, double width, double height)
        {
            if(DatasetType == CrossSectionClassType.None)
            {
                throw new InvalidOperationException(
                    "This operation is supposed to work on special cross sections and open channels");
            }
            if(string.IsNullOrEmpty(ElementName) || string.IsNullOrEmpty(CustomSectionId))
            {
                return 0.0;
            }

            var crossSection = GetCrossSection(structure);
            if(crossSection == null)
            {
                return 0.0;
            }
            
            var csArea = crossSection.CalculateArea();
            // A standardized special section's area is multiplied by height², e.g. a computed area
            // of 0.6 with height 2 gives 2.4. Open-channel areas are returned unscaled even when
            // flagged standardized.
            if (crossSection.IsStandardazied && IsSpecialCrossSection)
            {
                return csArea * height * height;
            }
            return csArea;
        }

        /// <summary>
        /// Loads the first row whose CrossSectionId equals CustomSectionId from the table named by
        /// ElementName and builds a He7CrossSection from it with DatasetType. It returns null when
        /// the type has no table, the ID is empty or nothing matches. The clause here comes from
        /// FieldEquals, not from the quote-doubling format used by Initialize and
        /// GetCrossSectionSize.
        /// </summary>
        internal He7CrossSection GetCrossSection(IFogStructure structure)
        {
            if (string.IsNullOrEmpty(ElementName) || string.IsNullOrEmpty(CustomSectionId))
            {
                return null;
            }
            IQueryFilter filter = null;
            try
            {
                var element = structure[ElementName];
                filter = GdbUtils.CreateQueryFilter(string.Empty,
                    element.FieldEquals("CrossSectionId", CustomSectionId));
                using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, filter, true))
                {
                    if (cursor.GetNext())
                    {
                        return He7CrossSectionInstantiater.InstantiateCrossSection(cursor.CurrentRow,
                            element, DatasetType);
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(filter);
            }
            return null;
        }

        /// <summary>
        /// Name of the structure element that holds custom rows, empty for every other type.
        /// GetSpecialSectionSize uses the same literals directly, so both places must change
        /// together.
        /// </summary>
        string ElementName
        {
            get
            {
                if(IsSpecialCrossSection)
                {
                    return "SpecialCrossSection";
                }
                if(IsOpenChannel)
                {
                    return "OpenWaterChannel";
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Follows ElementName: Special, OpenWaterChannel or None, and None is what
        /// GetCustomCrossSectionArea rejects.
        /// </summary>
        internal CrossSectionClassType DatasetType
        {
            get
            {
                if(IsSpecialCrossSection)
                {
                    return CrossSectionClassType.Special;
                }
                if(IsOpenChannel)
                {
                    return CrossSectionClassType.OpenWaterChannel;
                }
                return CrossSectionClassType.None;
            }
        }

        /// <summary>
        /// Never returns null, because anything TryConvertToCrossSectionType rejects becomes
        /// Unspecified.
        /// </summary>
        internal static He7StandardCrossSections ConvertToCrossSectionType(object crossSectionTypeAsObject)
        {
            return (TryConvertToCrossSectionType(crossSectionTypeAsObject) ?? He7StandardCrossSections.Unspecified);
        }

        /// <summary>
        /// Returns null for null, for an empty string or for a non-integer string such as "abc". It
        /// also returns null for any value Convert.ToInt32 rejects, such as DBNull, because its
        /// exception is caught. Otherwise the integer goes through ToEnum with Unspecified as the
        /// fallback argument. The string "12" is parsed to 12, and a double is rounded by
        /// Convert.ToInt32, so 3.7 becomes 4.
        /// </summary>
        internal static He7StandardCrossSections? TryConvertToCrossSectionType(object crossSectionType)
        {
            if(crossSectionType == null)
            {
                return null;
            }
            try
            {
                int val;
                if (crossSectionType is string)
                {
                    var crossSectionTypeString = (string)crossSectionType;
                    if (crossSectionTypeString.Length == 0)
                    {
                        return null;
                    }
                    if (int.TryParse(crossSectionTypeString, out val))
                    {
                        return val.ToEnum(He7StandardCrossSections.Unspecified);
                    }
                    return null;
                }
                val = Convert.ToInt32(crossSectionType);
                return val.ToEnum(He7StandardCrossSections.Unspecified);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Builds a where clause that matches either literal code, 69 or 901, on the element's ESRI
        /// CrossSectionType field. If that field resolved to CSTYPE, the result would be "CSTYPE=69
        /// OR CSTYPE=901".
        /// </summary>
        internal static string GetIsSpecialCrossSectionQuery(IFogElement pipeElement)
        {
            var fieldName = pipeElement.Fields.FindESRIName("CrossSectionType");
            return string.Format("{0}={1} OR {0}={2}", fieldName, 69, 901);
        }
        /// <summary>
        /// Same pattern with the single literal code 68, giving for example "CSTYPE=68".
        /// </summary>
        internal static string GetIsOpenChannelQuery(IFogElement pipeElement)
        {
            var fieldName = pipeElement.Fields.FindESRIName("CrossSectionType");
            return string.Format("{0}={1}", fieldName, 68);
        }
    }
}
