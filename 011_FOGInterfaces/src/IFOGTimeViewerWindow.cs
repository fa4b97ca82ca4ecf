/*
 * A window that hosts a time series viewer control.
 */
namespace FOG.Interfaces
{
public interface IFOGTimeViewerWindow : IFogWindow
{
    ITimeSerieViewerControl ViewerControl { get ; set ; }
}    
}
