/*
 * Kinds of collection change, numbered implicitly from AddSingle at zero to Reset at four.
 */
namespace FOG.Interfaces
{
    /// <summary>
    /// Тип изменений.
    /// </summary>
    public enum NotifyCollectionChangeAction
    {
        AddSingle,
        AddRange,
        Remove,
        Replace,
        Reset
    }
}
