/*
 * Three short codes, 0 to 2, whose EnumMember strings match the implicit numbers;
 * GlobalSpecification is 0 and so the default value.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7LangzeitManholeOverflowVolumeType : short
    {
        [EnumMember(Value = "0")]
        GlobalSpecification,

        [EnumMember(Value = "1")]
        IndividualSpecification,

        [EnumMember(Value = "2")]
        WithoutAllowedOverflowVolume,
    }
}
