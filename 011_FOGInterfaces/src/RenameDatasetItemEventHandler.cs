namespace FOG.Interfaces
{
    /// <summary>
    /// Делегат для события переименования объекта FOG.Interfaces.IDatasetItemName.
    /// </summary>
    /// <param name="sender">Объект-источник события.</param>
    /// <param name="e">Параметр события, содержит прежнее и новое имя.</param>
    public delegate void RenameDatasetItemEventHandler(object sender, RenameDatasetItemEventArgs e);
}
