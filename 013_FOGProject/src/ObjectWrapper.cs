/*
 * Pairs any value with display text; ToString returns the text, so list controls that call
 * ToString show the text, not the value.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public sealed class ObjectWrapper : IObjectWrapper
    {
        public ObjectWrapper(object vValue, string vText)
        {
            Value = vValue;
            Text = vText;
        }
        public object Value { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
