namespace evdania.Hub.Service;

/// <summary>
///     A version of the hub itself that the update service offers
/// </summary>
public class EvdaniaHubVersionDto
{
}
