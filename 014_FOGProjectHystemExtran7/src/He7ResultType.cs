/*
 * Result kinds as short codes 1 to 8, each EnumMember string matching the member's number; 0 names
 * no member.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    public enum He7ResultType : short
    {
        [EnumMember(Value = "1")]
        HYSTEM = 1,

        /// <summary>
        /// Every value after HYSTEM is implicit, so a member inserted in between renumbers the rest
        /// while their EnumMember strings stay fixed and no longer match.
        /// </summary>
        [EnumMember(Value = "2")]
        EXTRAN,

        [EnumMember(Value = "3")]
        ZEBEV,

        [EnumMember(Value = "4")]
        EXTRAN_2D,

        [EnumMember(Value = "5")]
        LZ_HE_SERIE,

        [EnumMember(Value = "6")]
        LZ_HE_EINZEL,

        [EnumMember(Value = "7")]
        LZ_HE_ZEBEV,

        [EnumMember(Value = "8")]
        HE_Modell,
    }
}
