/*
 * Periods of the year as short codes 0 to 3 with matching EnumMember strings; Unknown is 0, so
 * default(He7PeroidOfYear) is Unknown.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7PeroidOfYear : short
    {
        [EnumMember(Value = "0")]
        Unknown = 0,

        [EnumMember(Value = "1")]
        JanuaryDecember = 1,

        [EnumMember(Value = "2")]
        MaySeptember = 2,

        [EnumMember(Value = "3")]
        OctoberApril = 3,
    }
}
