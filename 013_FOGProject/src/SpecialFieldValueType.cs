/*
 * The kinds of special field value. FixedExceptForSourceString is an alias of Simple, whose value
 * is zero.
 */
namespace FOG.Project
{
    public enum SpecialFieldValueType
    {
        Simple,
        Readonly,
        Information,
        Hidden,
        List,
        Interval,
        Options,
        NA,
        Null,
        GeneratedInt,
        GeneratedDate,
        FixedExceptForSourceString = Simple
    }
}
