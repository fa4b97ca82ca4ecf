namespace FOG.Interfaces
{
    public enum FogMessageType
    {
        Info,

        Warning,

        Error,

        // Other names the callers use for the same values.
        MESSAGE_TYPE_INFO = Info,
        Normal = Info
    }
}
