/*
 * Fills the generic special-object editor with what is particular to tabular data: the datasets
 * come from a workspace loaded over the project structure, while the type code, caption,
 * editability and table layout all come from each dataset's DatasetType.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// Content of the tabular data editor window of a Hystem-Extran 7 project: the tables of values of the
    /// basins, pumps and throttles, by kind, each in the columns of its kind's format.
    /// </summary>
    internal class He7TabularDataEditor : He7SpecialObjectEditor<IFogDatabaseTableBasedSpecialItem, IHe7TabularDataDataset>
    {
        public override string Caption
        {
            get { return Common.Properties.Resources.CAPTION_TABULAR_DATA_EDITOR; }
        }

        protected override IDockableWindow EditorDockableWindow
        {
            // Read from CurrentProject on each access, so it follows whichever project is open
            // when the base class asks.
            get { return CurrentProject.Structure.TabularData.EditorDockableWindow; }
        }

        protected override string LoadErrorMessage
        {
            get { return Common.Properties.Resources.ERROR_LOAD_TABULAR_DATA_EDITOR; }
        }

        protected override IEnumerable<IHe7TabularDataDataset> LoadDatasets(IFogStructure structure)
        {
            // A new workspace on each load; it must be initialized with the structure before
            // LoadData, and its Datasets are read only after loading.
            var workspace = new He7TabularDataWorkspace();
            workspace.Initialize(structure);
            workspace.LoadData();
            return workspace.Datasets;
        }

        protected override short GetTypeCode(IHe7TabularDataDataset dataset)
        {
            // Code and caption both come from DatasetType.Code, so datasets of one type share the
            // same number and the caption is that code's ToString.
            return (short)dataset.DatasetType.Code;
        }

        protected override string GetTypeCaption(IHe7TabularDataDataset dataset)
        {
            return dataset.DatasetType.Code.ToString();
        }

        protected override bool IsEditable(IHe7TabularDataDataset dataset)
        {
            return dataset.DatasetType.IsEditable;
        }

        protected override IFogSpecialObjectTableLayout GetLayout(IHe7TabularDataDataset dataset, IFogDatabaseTableBasedSpecialItem item)
        {
            // The item is not used: every item of a dataset gets the columns of its dataset type.
            return dataset.DatasetType.TableLayout;
        }
    }
}
