namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Throttle is set to 8 explicitly; the codes 6 and 7 are not members.
    /// </summary>
    public enum HePipeStructureType : short
    {
        /* @!besonderes Format => STRUKTURKENNG = Kennung der Struktur: 1 für Haltung, 2 für Drosselelement */
        [EnumMember(Value = "1")]
        Pipe = 1,

        [EnumMember(Value = "2")]
        Orifice,

        [EnumMember(Value = "3")]
        Pump,

        [EnumMember(Value = "4")]
        Valve,

        [EnumMember(Value = "5")]
        Weir,

        [EnumMember(Value = "8")]
        Throttle = 8,

        ThrottleControl = Throttle,
        // No structure type stored.
        Unspecified = 0,

        // Other names the callers use for the same values.
        Tube = Pipe,
        Channel = Pipe,
    }
}
