/*
 * Message severity ordered from Info through Warning to Error, with values 0 to 2.
 */
namespace FOG.Interfaces
{
    public enum FogMessageType
    {
        Info,

        Warning,

        Error
    }
}
