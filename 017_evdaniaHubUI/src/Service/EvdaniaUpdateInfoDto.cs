namespace evdania.Hub.Service;

/// <summary>
///     An update of a product that the update service offers
/// </summary>
public class EvdaniaUpdateInfoDto
{
    /// <summary>
    ///     The name of the product
    /// </summary>
    public string? Name { get; set; }
}
