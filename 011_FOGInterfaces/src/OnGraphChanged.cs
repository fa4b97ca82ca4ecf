namespace FOG.Interfaces
{
    /// <summary>
    /// При изменении гиграфика.
    /// </summary>
    public delegate void OnGraphChanged();
}
