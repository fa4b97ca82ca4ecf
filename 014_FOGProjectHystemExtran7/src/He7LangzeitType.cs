/*
 * Maps four series kinds to short codes 0 to 3, serialized through EnumMember as the same digits.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /* @!besonderes Format => Type = {0=>HE-Serie, 1=>HE-Einzel, 2=>ZEBEV-Serie, 3=>Trockenwetter-Serie} */
    internal enum He7LangzeitType : short
    {
        /// <summary>
        /// Each number is set explicitly and equals its EnumMember string, so reordering the
        /// members changes neither the stored codes nor the serialized text.
        /// </summary>
        [EnumMember(Value = "0")]
        HESeries = 0,

        [EnumMember(Value = "1")]
        HESingleEvent = 1,

        [EnumMember(Value = "2")]
        ZebevSeries = 2,

        [EnumMember(Value = "3")]
        DryWeatherSeries = 3,
    }
}
