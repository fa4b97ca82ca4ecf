/*
 * Two short codes; ManualInput follows KostraDWD implicitly as 2, which matches its EnumMember
 * string, and 0 names no member.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7OtterKoenigerAssignRainAmountMethodType : short
    {
        [EnumMember(Value = "1")]
        KostraDWD = 1,

        [EnumMember(Value = "2")]
        ManualInput,
    }
}
