/*
 * Aggregation functions as short codes 0 to 4; NONE is 0, so default(He7ResultFunction) is NONE.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    // @!besonderes Format => HYPARA_NETTOPARAMETER[XYZ]_ERGEBNISSE[DEF].funk
    public enum He7ResultFunction : short
    {
        [EnumMember(Value = "0")]
        NONE = 0,

        /// <summary>
        /// MAX to DIFF take 1 to 4 implicitly; a member inserted above them would shift their
        /// numbers but not their EnumMember strings.
        /// </summary>
        [EnumMember(Value = "1")]
        MAX,

        [EnumMember(Value = "2")]
        MIN,

        [EnumMember(Value = "3")]
        SUM,

        [EnumMember(Value = "4")]
        DIFF,
    }
}
