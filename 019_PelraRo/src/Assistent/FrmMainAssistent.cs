using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace PelraRo.Assistent
{
	/// <summary>
	/// Design rain assistant: the rain series of a model, edited in a table. Deleting a series
	/// that was in the model when the assistant opened is allowed only when
	/// IsAllowedToDeleteExistingRainSeries is set; series added in the assistant may always go.
	/// On OK the model takes the series of the table.
	/// </summary>
	public class FrmMainAssistent : Form
	{
		private readonly EvdaniaSystem system;
		private readonly BindingList<RegenreiheDO> reihen;
		private readonly RegenreiheDO[] vorhandene;
		private readonly DataGridView grid;

		public FrmMainAssistent(EvdaniaSystem system)
		{
			this.system = system;
			vorhandene = system.GetList<RegenreiheDO>().ToArray();
			reihen = new BindingList<RegenreiheDO>(vorhandene.ToList()) { AllowNew = true, AllowRemove = true };
			Text = "Modellregen-Assistent";
			grid = new DataGridView { Dock = DockStyle.Fill, DataSource = reihen, AutoGenerateColumns = true };
			grid.UserDeletingRow += OnUserDeletingRow;
			var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
			ok.Click += (s, e) => Uebernehmen();
			Controls.Add(grid);
			Controls.Add(ok);
			Width = 800;
			Height = 500;
		}

		public bool IsAllowedToDeleteExistingRainSeries { get; set; }

		private void OnUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if (!IsAllowedToDeleteExistingRainSeries && vorhandene.Contains(e.Row.DataBoundItem as RegenreiheDO))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Removes the series deleted from the table from the model and adds the new ones.
		/// </summary>
		private void Uebernehmen()
		{
			foreach (RegenreiheDO reihe in vorhandene.Where(r => !reihen.Contains(r)))
			{
				system.Delete(reihe);
			}
			foreach (RegenreiheDO reihe in reihen.Where(r => !vorhandene.Contains(r)))
			{
				system.Add(reihe);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
