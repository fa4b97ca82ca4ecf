namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Starts at 1; the default 0 is not a member. RainRaster takes 3 implicitly, matching its
    /// EnumMember value.
    /// </summary>
    public enum He7RainOrigin : short
    {
        [EnumMember(Value = "1")]
        RaingaugeConstant = 1,

        [EnumMember(Value = "2")]
        RaingaugeInconstant,

        /* @!besonderes Format => Niederschlagerfassung={ 1=>event( Hystem/HE: Inhalt von\\binary\\ukfmesdat.txt [Defaultwert!], 2=>meas( Hystem/HE: Inhalt von\\binary\\ukfmesdat.txt.tvm und.tvv, 3=>raster( ASCII-Raster ) } */
        [EnumMember(Value = "3")]
        RainRaster,

        Raster = RainRaster,
    }
}
