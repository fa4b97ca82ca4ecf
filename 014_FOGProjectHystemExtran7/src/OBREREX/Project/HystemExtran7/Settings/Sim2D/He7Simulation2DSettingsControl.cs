/*
 * Edits the minimum water level through a numeric input. An empty input reads as 0, and leaving
 * the field at 0 sets it back to 1.
 */
using System;
using System.Windows.Forms;
namespace FOG.Project.HystemExtran7.Settings.Sim2D
{
    public partial class He7Simulation2DSettingsControl : UserControl
    {
        public He7Simulation2DSettingsControl()
        {
            InitializeComponent();
            // These run after InitializeComponent, so they replace the designer's range of -100000
            // to 100000.
            numMinWaterlevel.Min = 0.1;
            numMinWaterlevel.Max = 25;
            numMinWaterlevel.Precision = 1;
        }

        public double MinWaterlevel
        {
            // An empty input reads as 0.
            get { return numMinWaterlevel.Value == null ? 0 : numMinWaterlevel.DoubleValue; }
            set { numMinWaterlevel.Value = value; }
        }

        private void numMinWaterlevel_Leave(object sender, EventArgs e)
        {
            if (numMinWaterlevel.DoubleValue == 0)
                numMinWaterlevel.Value = 1;
        }
    }
}
