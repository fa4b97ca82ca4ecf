/*
 * Sewage kinds for point sources as short codes 1 to 4, each EnumMember string written as the same
 * digit.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /* @!besonderes Format => Schmutzwasser-Typ= {1=>Hausschmutzwasser, 2=>Gewerbeschmutzwasser, 3=>Industrieschmutzwasser, 4=>Reinwasseranteil} */
    internal enum He7PointSourceSewageType : short
    {
        /// <summary>
        /// Starting at 1 leaves 0 unnamed, so a default value of this enum is not Domestic; the
        /// later members follow implicitly as 2, 3 and 4.
        /// </summary>
        [EnumMember(Value = "1")]
        Domestic = 1,

        [EnumMember(Value = "2")]
        Commercial,

        [EnumMember(Value = "3")]
        Industrial,

        [EnumMember(Value = "4")]
        FreshWater,
    }
}
