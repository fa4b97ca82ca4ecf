using System;

namespace FOG.Common
{
    public class StandardApplicationDialog : System.Windows.Forms.Form
    {
    }
}
