namespace FOG.Interfaces
{
    /// <summary>
    /// Событие при переименовании листа.
    /// </summary>
    /// <param name="oldName">Старое имя.</param>
    /// <param name="newName">Новое имя.</param>
    public delegate void OnWorksheetRenamed(string oldName, string newName);
}
