namespace FOG.GraphControls
{
    /// <summary>
    /// Какие группы настроек продольного профиля изменены в окне настроек.
    /// </summary>
    public sealed class OnProfileSettingsChangedArgs
    {
        public bool AreBasicOptionsChanged { get; set; }

        public bool IsZoomOptionsChanged { get; set; }

        public bool IsLayoutZoomOptionsChanged { get; set; }

        public bool IsLayoutSynchronizationOptionsChanged { get; set; }
    }
}
