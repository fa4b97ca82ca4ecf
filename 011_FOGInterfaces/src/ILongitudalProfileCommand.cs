namespace FOG.Interfaces
{
    /// <summary>
    /// This is a widely used facade of structure elements that can be modified by
    /// <see cref="ILongitudalProfileDialogCommands"/>.
    /// </summary>
    public interface ILongitudalProfileCommand
    {
        string Name { get;}

        /// <summary>
        /// Applies the command to the given profile dataset and returns the result.
        /// </summary>
        ICommandResult Apply(ILongitudinalProfileDataset profileDataset);
    }
}
