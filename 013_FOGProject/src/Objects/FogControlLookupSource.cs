/*
 * Holds an element name and an optional button as settable properties; the one-argument
 * constructor sets the button to null, and the parameterless one leaves both at their defaults.
 */
namespace FOG.Project.Objects
{
    using System.Windows.Forms;

    public class FogControlLookupSource
    {
        public FogControlLookupSource()
        {
        }

        public FogControlLookupSource(string elementName)
            : this(elementName, null)
        {
        }

        public FogControlLookupSource(string elementName, Button invokingButton)
        {
            this.ElementName = elementName;
            this.InvokingButton = invokingButton;
        }

        public string ElementName { get; set; }

        public Button InvokingButton { get; set; }
    }
}
