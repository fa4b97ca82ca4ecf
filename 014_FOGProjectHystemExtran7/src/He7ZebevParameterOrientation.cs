/*
 * Three short codes 0 to 2 with matching EnumMember strings; EqualBottom is 0 and so the default
 * value.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7ZebevParameterOrientation : short
    {
        [EnumMember(Value = "0")]
        EqualBottom,

        [EnumMember(Value = "1")]
        EqualPipeTop,

        [EnumMember(Value = "2")]
        EqualAxis,
    }
}
