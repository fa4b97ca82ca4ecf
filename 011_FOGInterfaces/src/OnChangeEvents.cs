namespace FOG.Interfaces
{
    /// <summary>
    ///  Событие произошло изменение обьектов.
    /// </summary>
    /// <param name="commandNameList">Названия команд разделенных запятыми.</param>
    public delegate void OnChangeEvents(string commandNameList);
}
