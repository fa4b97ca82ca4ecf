/*
 * Callback signature that reports a new value for a named field; the value is untyped, so handlers
 * must cast it.
 */
namespace FOG.Interfaces {
	public delegate void ChangeGroupValueEventHandler(string field, object value);
}
