/*
 * Maps each EKategorieBauwerk value to a localized display name and lets a data-grid column turn a
 * cell's text back into the enum value. EdgeCategoryColumn sets ParseValue as its parse function
 * when it is built, and ParseValue looks the text up in the static Items list by exact display
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using JetBrains.Annotations;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    /// <summary>
    /// Pairs one category value with the text shown for it; both are fixed in the constructor.
    /// </summary>
    internal class HeStructureEdgeCategoryItem
    {
        public HeStructureEdgeCategoryItem(EKategorieBauwerk value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public EKategorieBauwerk Value { get; }
        public string DisplayName { get; }
    }

    internal class EdgeCategoryColumn : FogSpecialObjectTableColumn<EKategorieBauwerk>
    {
        public EdgeCategoryColumn()
            : this(string.Empty, string.Empty)
        {
        }

        public EdgeCategoryColumn(string name, string caption)
            : base(name, caption)
        {
            // Both constructors parse through ParseValue, since the parameterless one chains to
            // this one.
            ParseFunction = ParseValue;
        }

        public EKategorieBauwerk ParseValue(string cellValue)
        {
            // The match is exact and case-sensitive; if two entries ever shared a display name,
            // FirstOrDefault would return the earlier one.
            HeStructureEdgeCategoryItem item = Items.FirstOrDefault(i => i.DisplayName == cellValue);

            if (item == null)
            {
                // Text that matches no display name, such as an empty cell, throws an
                // ArgumentException with no message.
                throw new System.ArgumentException();
            }

            return item.Value;
        }

        /// <summary>
        /// Static and mutable: every column reads this same list.
        /// </summary>
        [NotNull]
        public static List<HeStructureEdgeCategoryItem> Items =
            new List<HeStructureEdgeCategoryItem>
            {
                new HeStructureEdgeCategoryItem(EKategorieBauwerk.Other, Resources.CATEGORY_OTHER),
                new HeStructureEdgeCategoryItem(EKategorieBauwerk.Inflow, Resources.CATEGORY_INFLOW),
                new HeStructureEdgeCategoryItem(EKategorieBauwerk.ThrottleDischarge, Resources.CATEGORY_THROTTLE_DISCHARGE),
                new HeStructureEdgeCategoryItem(EKategorieBauwerk.BasinOverflow, Resources.CATEGORY_BASIN_OVERFLOW),
                new HeStructureEdgeCategoryItem(EKategorieBauwerk.KlaerUeberlauf, Resources.CATEGORY_KLAERUEBERLAUF)
            };
    }
}
