/*
 * Lists two application data roots, numbered 1 and 2, so zero matches neither.
 */
namespace ProjectUpdater.Template
{
    public enum ApplicationDataRoot
    {
        Galrovel = 1,
        Evdania = 2
    }
}
