/*
 * A toolbar button that, while CheckOnClick is on, passes clicks on only when unchecked, so a
 * click can check it but never uncheck it.
 */
using System;
using System.Windows.Forms;

namespace FOG.GraphControls
{
    public class FOGToolStripCheckButton : ToolStripButton
    {
        public FOGToolStripCheckButton()
        {
            CheckOnClick = true;
        }

        protected override void OnClick(EventArgs e)
        {
            if (CheckOnClick)
            {
                if (!Checked) base.OnClick(e);
            }
            else base.OnClick(e);
        }
    }
}
