/*
 * Standard cross-section shapes as int codes, unlike the short-based enums beside it. Codes 0 to
 * 27 run on consecutively and implicitly. Pipeline, SpecialSection, OpenChanel, Trapezoid and
 * DoubleTrapezoid then set 50, 68, 69, 900 and 901 explicitly, which keeps the gaps between them.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    public enum He7StandardCrossSections
    {
        /// <summary>
        /// Unspecified is 0, so a default or unset value of this enum is Unspecified.
        /// </summary>
        [EnumMember(Value = "0")]
        Unspecified,

        /// <summary>
        /// From here to RectangularShb_1_2_04 each value is the one before plus one, so adding or
        /// moving a member renumbers everything after it while the EnumMember strings stay as
        /// written.
        /// </summary>
        [EnumMember(Value = "1")]
        Circular,

        [EnumMember(Value = "2")]
        Rectangle,

        [EnumMember(Value = "3")]
        Egg,

        [EnumMember(Value = "4")]
        Horseshoe,

        [EnumMember(Value = "5")]
        Halfshell,

        [EnumMember(Value = "6")]
        CircularStretched,

        [EnumMember(Value = "7")]
        CircularInflated,

        [EnumMember(Value = "8")]
        EggInflated,

        [EnumMember(Value = "9")]
        EggWide,

        [EnumMember(Value = "10")]
        EggPressed,

        [EnumMember(Value = "11")]
        Dragon,

        [EnumMember(Value = "12")]
        HorseShoeDin,

        [EnumMember(Value = "13")]
        HorseShoeInfalted,

        [EnumMember(Value = "14")]
        HorseShoePressed,

        [EnumMember(Value = "15")]
        HorseShoeStretched,

        [EnumMember(Value = "16")]
        HorseShoePressed_2_1,

        [EnumMember(Value = "17")]
        Cap,

        [EnumMember(Value = "18")]
        Parable,

        [EnumMember(Value = "19")]
        RectangularSb_2_1,

        [EnumMember(Value = "20")]
        RectangularSb_1_1,

        [EnumMember(Value = "21")]
        RectangularSb_1_2,

        /// <summary>
        /// The RectangularShb members form two groups of three, 22 to 24 and 25 to 27, differing
        /// only in their last suffix.
        /// </summary>
        [EnumMember(Value = "22")]
        RectangularShb_2_1_02,

        [EnumMember(Value = "23")]
        RectangularShb_1_1_02,

        [EnumMember(Value = "24")]
        RectangularShb_1_2_02,

        [EnumMember(Value = "25")]
        RectangularShb_2_1_04,

        [EnumMember(Value = "26")]
        RectangularShb_1_1_04,

        [EnumMember(Value = "27")]
        RectangularShb_1_2_04,

        /// <summary>
        /// The explicit value restarts the numbering here; a member added right after Pipeline with
        /// no value would take 51.
        /// </summary>
        [EnumMember(Value = "50")]
        Pipeline = 50,

        [EnumMember(Value = "68")]
        SpecialSection = 68,

        [EnumMember(Value = "69")]
        OpenChanel = 69,

        /// <summary>
        /// Set to 900 explicitly; DoubleTrapezoid also states 901, so neither depends on the
        /// members above.
        /// </summary>
        [EnumMember(Value = "900")]
        Trapezoid = 900,

        [EnumMember(Value = "901")]
        DoubleTrapezoid = 901,
    }
}
