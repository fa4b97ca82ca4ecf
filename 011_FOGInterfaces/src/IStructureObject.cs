namespace FOG.Interfaces
{
    /// <summary>
    /// A network path structure that also carries a network identity and can report its vertical
    /// extent.
    /// </summary>
    public interface IStructureObject :  IFogNetworkPathStructure , INetworkIdentifiable
    {
        /// <summary>
        /// Вертикальные экстенты по всем объектам входящим в массив.
        /// </summary>
        /// <returns>Вертикальные экстенты по всем объектам.</returns>
        IDomain1D GetElementVerticalExtent();
    }
}
