namespace FOG.Interfaces
{
  /// <summary>
  /// Provides naming of split objects
  /// </summary>
  /// <remarks>
  /// Each object created by splitting receives unique ID based on original string plus successively increasing counter in the settings range.
  /// There is one unique counter for each object class (element).
  /// </remarks>
  public interface IFogSplitNamingStrategyCollection
  {
    /// <summary>
    /// Returns this element's naming strategy, creating it the first time; there is one counter per
    /// element.
    /// </summary>
    IFogSplitNamingStrategy GetOrCreateForElement(IFogElement element);
  }

  /// <summary>
  /// Provides naming of split objects <br></br>
  /// This has functionality of naming for one FOG element.
  /// </summary>
  public interface IFogSplitNamingStrategy
  {
    /// <summary>
    /// Reads the IDs that already exist so that generated IDs do not repeat them.
    /// </summary>
    void InitializeWithExistingIds(IFogElement element);
    /// <summary>
    /// Starts numbering again from the given original ID before a split.
    /// </summary>
    void ResetGenerator(string originalId);
    /// <summary>
    /// Proposes the next ID without reserving it; GetAndRegisterNewIdForSplittingResult reserves
    /// it.
    /// </summary>
    string GetIdForSplittingResult();

    /// <summary>
    /// Gets the new id.
    /// </summary>
    string GetAndRegisterNewIdForSplittingResult();
  }
}
