/*
 * A message text with a settable message type.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogMessage
    {
        FogMessageType MessageType { get; set; }
        String Text { get; set; }       
    }
}
