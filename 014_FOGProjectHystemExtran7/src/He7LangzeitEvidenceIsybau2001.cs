/*
 * Names four categories as short codes 1 to 4, each EnumMember string holding the same number as
 * text for data contract serialization.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7LangzeitEvidenceIsybau2001 : short
    {
        [EnumMember(Value = "1")]
        ExternalAreas = 1,

        [EnumMember(Value = "2")]
        HousingAreas = 2,

        [EnumMember(Value = "3")]
        WorkshopAreas = 3,

        [EnumMember(Value = "4")]
        InNeedOfProtection = 4,
    }
}
