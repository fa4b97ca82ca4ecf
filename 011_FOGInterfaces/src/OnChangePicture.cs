namespace FOG.Interfaces
{
    /// <summary>
    /// Генерируется при изменении картинки.
    /// </summary>
    public delegate void OnChangePicture();
}
