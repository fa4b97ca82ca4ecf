namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
public delegate void ProgressEventHandler(ProgressEventArgs args);
//------------------------------------------------------------------------------------------
public delegate void MessageEventHandler(MessageEventArgs args);
//------------------------------------------------------------------------------------------
public delegate void InterprocessDataReceivedEventHandler(InterprocessDataReceivedEventArgs args);
//------------------------------------------------------------------------------------------
public delegate void GisEventHandler(GisEventArgs args);
}
