/*
 * Exposes one numeric field as Diameter, reading an empty field as 0.0.
 */
using System.Windows.Forms;
using FOG.Common;


namespace FOG.Project.HystemExtran7.Settings.Pipes
{
	public partial class He7PipeCreationSettingsControl : UserControl
	{
		public He7PipeCreationSettingsControl()
		{
			InitializeComponent();
		}

		public double Diameter
		{
			get { return numDiameter.Value == null ? 0.0 : numDiameter.DoubleValue; }
			set { numDiameter.Value = value; }
		}
	}
}
