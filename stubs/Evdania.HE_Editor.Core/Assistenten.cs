// Stands in for the maker's library Evdania.HE_Editor.Core (its assistant dialogs).
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// An assistant dialog opened on a model: the table of the objects it works on, whose last row
    /// makes a new object, which joins the model once the grid commits a value into it.
    /// </summary>
    public class FrmAssistentBasis<T> : FrmEditorBasis<T> where T : BusinessEntity
    {
        public FrmAssistentBasis(EvdaniaSystem system, string text)
        {
            Text = text;
            Grid.AllowUserToAddRows = true;
            Grid.CellValueChanged += (sender, e) =>
            {
                if (e.RowIndex >= 0 && Grid.Rows[e.RowIndex].DataBoundItem is T entity)
                {
                    ((ICancelAddNew)Grid.DataSource).EndNew(e.RowIndex);
                    ExtranSystem.Add(entity);
                }
            };
            ExtranSystem = system;
        }

        protected override IList LoadObjects(EvdaniaSystem system)
        {
            var objects = (BindingList<T>)base.LoadObjects(system);
            objects.AllowNew = true;
            objects.AddingNew += (sender, e) => e.NewObject = Activator.CreateInstance<T>();
            return objects;
        }
    }

    /// <summary>Pipe losses after the individual concept: the pipes with their loss values.</summary>
    public class FrmIndividualKonzeptAssistent : FrmAssistentBasis<RohrDO>
    {
        public FrmIndividualKonzeptAssistent(EvdaniaSystem system) : base(system, "Individualkonzept")
        {
        }
    }

    /// <summary>Runoff concentration parameters of the areas.</summary>
    public class FrmAbflussKonzParameterAssistent : FrmAssistentBasis<FlaecheDO>
    {
        public FrmAbflussKonzParameterAssistent(EvdaniaSystem system) : base(system, "Abflusskonzentration")
        {
        }
    }

    /// <summary>The evaporation sets.</summary>
    public class FrmVerdunstungsAssistent : FrmAssistentBasis<VerdunstungDO>
    {
        public FrmVerdunstungsAssistent(EvdaniaSystem system) : base(system, "Verdunstung")
        {
        }
    }

    /// <summary>The soil classes.</summary>
    public class FrmBodenklassenAssistent : FrmAssistentBasis<BodenklasseDO>
    {
        public FrmBodenklassenAssistent(EvdaniaSystem system) : base(system, "Bodenklassen")
        {
        }
    }

    /// <summary>The dry weather time patterns.</summary>
    public class FrmZeitmusterAssistent : FrmAssistentBasis<ZeitmusterDO>
    {
        public FrmZeitmusterAssistent(EvdaniaSystem system) : base(system, "Zeitmuster")
        {
        }
    }

    /// <summary>The runoff parameter sets.</summary>
    public class FrmAbflussParameterAssistent : FrmAssistentBasis<AbflussParameterDO>
    {
        public FrmAbflussParameterAssistent(EvdaniaSystem system) : base(system, "Abflussparameter")
        {
        }
    }

    /// <summary>
    /// Flat roughness after the flat concept: one operational roughness for every pipe that does
    /// not follow the individual concept.
    /// </summary>
    public class FrmPauschalKonzeptAssistent : Form
    {
        private readonly NumericUpDown _rauheit;

        public FrmPauschalKonzeptAssistent(ExtranSystem system)
        {
            Text = "Pauschalkonzept";
            ExtranSystem = system;
            _rauheit = new NumericUpDown { DecimalPlaces = 2, Minimum = 0, Maximum = 100, Increment = 0.05m, Value = 1.5m, Dock = DockStyle.Top };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(new Label { Text = "Betriebliche Rauheit kb [mm]", Dock = DockStyle.Top });
            Controls.Add(_rauheit);
            Controls.Add(ok);
            AcceptButton = ok;
            Height = 160;
        }

        public ExtranSystem ExtranSystem { get; private set; }

        /// <summary>The flat values as entered.</summary>
        public RauhigkeitenPauschalwerte RauhigkeitenPauschal
        {
            get { return new RauhigkeitenPauschalwerte { Rauheit = (double)_rauheit.Value }; }
        }

        /// <summary>The flat roughness values of the flat concept.</summary>
        public class RauhigkeitenPauschalwerte
        {
            public double Rauheit { get; set; }
        }
    }

    /// <summary>Applies the flat concept to a model.</summary>
    public static class AssistentPauschalkonzept
    {
        /// <summary>Gives every pipe outside the individual concept the flat roughness.</summary>
        public static void Execute(ExtranSystem system, FrmPauschalKonzeptAssistent.RauhigkeitenPauschalwerte werte)
        {
            foreach (RohrDO rohr in system.GetList<RohrDO>().Where(r => !r.Individualkonzept))
            {
                rohr.Rauigkeitsbeiwert = werte.Rauheit;
            }
        }
    }
}
