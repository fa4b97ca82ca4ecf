// Stands in for the maker's library Evdania.HE_Editor.Core (class FrmEvdaniaLaengsschnitt and its event arguments).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Export;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// The longitudinal sections of the model. "Neu" adds a section and makes it the current one; "Haltungen wählen" extends the path of the current
    /// section by the links the network view gives; "Zeichnen" hands the section to every attached
    /// export adapter; "FOG-Layout" asks the host to lay the section out itself.
    /// </summary>
    public class FrmEvdaniaLaengsschnitt : FrmEditorBasis<EvdaniaLaengsschnittDO>
    {
        private readonly List<IEvdaniaExportAdapter> _adapters = new List<IEvdaniaExportAdapter>();

        public FrmEvdaniaLaengsschnitt()
        {
            Text = "Längsschnitte";
            AddButton("FOG-Layout", (s, e) => OnFOGDesignLaengsschnittButtonClicked?.Invoke(this, new FOGLayoutLaengsschnittBtnClickedEventArgs(CurrentSection?.Name)));
            AddButton("Zeichnen", (s, e) => Draw());
            AddButton("Haltungen wählen", (s, e) => SelectEdges());
            AddButton("Neu", (s, e) => { if (ExtranSystem != null) InitDialogWithObject(ExtranSystem.CreateEntity<EvdaniaLaengsschnittDO>(), ExtranSystem); });
        }

        public event EventHandler<EvdaniaLaengsschnittKantenMissingEventArgs> OnLaengsschnittKantenMissing;

        public event EventHandler<EvdaniaLaengsschnittCreatedEventArgs> OnLaengsschnittCreationSuccess;

        public event EventHandler<FOGLayoutLaengsschnittBtnClickedEventArgs> OnFOGDesignLaengsschnittButtonClicked;

        /// <summary>The network view that gives the links of a path.</summary>
        public INetzansichtULF NetzansichtSelector { get; set; }

        private EvdaniaLaengsschnittDO CurrentSection
        {
            get { return CurrentObject as EvdaniaLaengsschnittDO; }
        }

        public void AttachExportAdapters(IEnumerable<IEvdaniaExportAdapter> adapters)
        {
            _adapters.AddRange(adapters);
        }

        private void AddButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            Buttons.Controls.Add(button);
        }

        private void SelectEdges()
        {
            EvdaniaLaengsschnittDO section = CurrentSection;
            if (section == null || NetzansichtSelector == null)
            {
                return;
            }
            section.KantenNames = NetzansichtSelector.GetAdjacentEdges(new List<string>(section.KantenNames ?? new List<string>()));
        }

        /// <summary>
        /// Builds the drawn section from the links of the path: a link the model lacks is reported
        /// first (so the host can load it) and the drawing waits for the next try.
        /// </summary>
        public void Draw()
        {
            EvdaniaLaengsschnittDO section = CurrentSection;
            if (section == null || ExtranSystem == null || section.KantenNames == null || section.KantenNames.Count == 0)
            {
                return;
            }
            List<string> missing = section.KantenNames.Where(k => ExtranSystem.GetByName<KanteDO>(k) == null).ToList();
            if (missing.Count > 0)
            {
                OnLaengsschnittKantenMissing?.Invoke(this, new EvdaniaLaengsschnittKantenMissingEventArgs(missing));
                missing = section.KantenNames.Where(k => ExtranSystem.GetByName<KanteDO>(k) == null).ToList();
                if (missing.Count > 0)
                {
                    return;
                }
            }
            ExtranSystem.CheckAllReferences();
            var drawn = new DrawnLaengsschnitt(section.Name);
            double station = section.AbweichStationierung ?? 0.0;
            foreach (string name in section.KantenNames)
            {
                KanteDO kante = ExtranSystem.GetByName<KanteDO>(name);
                RohrDO rohr = kante as RohrDO;
                if (drawn.Punkte.Count == 0)
                {
                    drawn.Punkte.Add(Punkt(kante.SchachtObenRef, kante.SchachtOben, station, rohr?.SohlhoeheOben));
                }
                station += rohr != null ? rohr.Laenge : 0.0;
                drawn.Punkte.Add(Punkt(kante.SchachtUntenRef, kante.SchachtUnten, station, rohr?.SohlhoeheUnten));
            }
            var used = new List<IEvdaniaExportAdapter>();
            foreach (IEvdaniaExportAdapter adapter in _adapters)
            {
                adapter.Export(drawn);
                used.Add(adapter);
            }
            OnLaengsschnittCreationSuccess?.Invoke(this, new EvdaniaLaengsschnittCreatedEventArgs(drawn, used));
        }

        private static LaengsschnittPunkt Punkt(KnotenDO knoten, string name, double station, double? sohle)
        {
            double s = sohle ?? knoten?.Sohlhoehe ?? 0.0;
            double d = knoten?.Deckelhoehe ?? knoten?.Gelaendehoehe ?? s;
            return new LaengsschnittPunkt(name, station, s, d);
        }
    }

    /// <summary>The section drawn and the adapters it was handed to.</summary>
    public class EvdaniaLaengsschnittCreatedEventArgs : EventArgs
    {
        public EvdaniaLaengsschnittCreatedEventArgs(DrawnLaengsschnitt drawnLaengsschnitt, List<IEvdaniaExportAdapter> adaptersUsed)
        {
            DrawnLaengsschnitt = drawnLaengsschnitt;
            AdaptersUsed = adaptersUsed;
        }

        public DrawnLaengsschnitt DrawnLaengsschnitt { get; private set; }

        public List<IEvdaniaExportAdapter> AdaptersUsed { get; private set; }
    }

    /// <summary>The links of a section path that the model does not hold.</summary>
    public class EvdaniaLaengsschnittKantenMissingEventArgs : EventArgs
    {
        public EvdaniaLaengsschnittKantenMissingEventArgs(List<string> kantenNames)
        {
            KantenNames = kantenNames;
        }

        public List<string> KantenNames { get; private set; }
    }

    /// <summary>The section the host is asked to lay out.</summary>
    public class FOGLayoutLaengsschnittBtnClickedEventArgs : EventArgs
    {
        public FOGLayoutLaengsschnittBtnClickedEventArgs(string laengsschnitt)
        {
            Laengsschnitt = laengsschnitt;
        }

        public string Laengsschnitt { get; private set; }
    }
}
