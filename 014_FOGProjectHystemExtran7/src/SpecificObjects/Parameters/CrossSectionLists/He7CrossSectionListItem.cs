/*
 * One cross-section list entry: a shape type and a height. Its width is derived from the height
 * according to the shape. Its type can also be read or set by name through a name table shared by
 * all items.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal class He7CrossSectionListItem
    {
        public He7CrossSectionListItem()
        { }

        /// <summary>
        /// Copies shape and height from an existing item.
        /// </summary>
        public He7CrossSectionListItem(He7CrossSectionListItem item)
        {
            Type = item.Type;
            Height = item.Height;
        }

        public He7NativeCrossSectionType Type { get; set; }

        public string TypeName
        {
            get { return TypeNames.GetNameByType(Type); }
            set { Type = TypeNames.GetTypeByName(value); }
        }

        public int Height { get; set; }

        /// <summary>
        /// Width is calculated on each read rather than stored; a type outside the three shapes
        /// throws.
        /// </summary>
        public int Width
        {
            get
            {
                switch (Type)
                {
                    case He7NativeCrossSectionType.Circle:
                        return CalculateWidthForCircularType();
                    case He7NativeCrossSectionType.Egg:
                        return CalculateWidthForEggType();
                    case He7NativeCrossSectionType.Horseshoe:
                        return CalculateWidthForHorseShoeType();
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        private int CalculateWidthForHorseShoeType()
        {
            // Horseshoe width is four thirds of the height, truncated: 300 gives 400 and 100 gives
            // 133.
            return (int)(((double)Height / 3) * 4);
        }

        private int CalculateWidthForEggType()
        {
            // Egg width is two thirds of the height, truncated: 300 gives 200 and 100 gives 66.
            return (int)(((double)Height / 3) * 2);
        }

        private int CalculateWidthForCircularType()
        {
            return Height;
        }

        private static readonly He7NativeCrossSectionTypeNames TypeNames = new He7NativeCrossSectionTypeNames();
    }
}
