/*
 * Three interpolation modes; BetweenFirstAndLastValue is zero, so it is the type's default value.
 */
namespace FOG.Interfaces
{
    public enum InterpolationMode
    {
        BetweenFirstAndLastValue = 0,
        NotExistingFromExisting = 1,
        NotMeasuredFromMeasured = 2
    }
}
