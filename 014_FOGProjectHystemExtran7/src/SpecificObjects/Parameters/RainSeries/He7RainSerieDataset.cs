/*
 * Holds the rain series rows of a structure and builds a He7RainSerie for each row. It creates one
 * time-series table layout per dataset, which the parameter set exposes. Before saving, it calls
 * ApplyTableChanges on every item.
 */
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TimeSeries;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
    internal class He7RainSerieDataset : He7IndependentSpecificObjectDataset<IHe7RainSerie>
    {

        public He7RainSerieDataset(IFogStructure structure)
            : base(structure)
        {
            DatasetFormat = new He7RainSerieFormat();
        }

        public IFogTimeSeriesTableLayout DatasetFormat { get; private set; }

        protected override IHe7RainSerie CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7RainSerie(newItemFogRow);
        }

        /// <summary>
        /// The foreach cast throws if any item is not a He7RainSerie. The Russian comment notes
        /// that every serie is rewritten because the series also feed bit and binary file output.
        /// </summary>
        protected override void OnSaving()
        {
            // Перезаписываем значения для всех рядов осадков, т.к. ряды осадков также используются
            // для вывода битовых и бинарных файлов и иногда не перезаписывают данные из таблицы. 
            foreach (He7RainSerie rainserie in Items)
                rainserie.ApplyTableChanges();
        }

        protected override void OnSaved()
        { }

        protected override string ElementName
        {
            get { return "Rainseries"; }
        }
    }
}
