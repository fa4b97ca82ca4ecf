namespace evdania.Hub.UI.Util;

/// <summary>
///     The kind of a <see cref="CommonAction" />
/// </summary>
internal enum CommonActionType
{
}
