/*
 * Abstract base for importers that turn a SonderprofilDO-derived entity into a special
 * cross-section row. A subclass supplies the He7CrossSection through CreateCrossSection. This
 * class fills the id, the Closed flag, the descriptions and the height, adds the entity's table as
 * tabular points, applies the table changes and copies the row into the target buffer. Subclasses
 * may override the typed Assign or ImportShape to change or add fields.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using FOG.Project.Objects.RowDataset;
using FOG.Project.Objects.Row;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal abstract class He7CrossSectionSectionImporter<T> : He7SingleElementCenteredSectionImporter<T>
        where T : SonderprofilDO
    {
        #region Constants

        protected const double DEFAULT_WIDTH_HEIGHT = 1.0;

        #endregion Constants

        #region Constructors

        protected He7CrossSectionSectionImporter(IFogStructure structure)
            : base(structure)
        {
        }

        #endregion Constructors

        #region Methods

        protected override void Assign(T entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            var crossSection = CreateCrossSection();
            Assign(entity, crossSection);

            // Runs after ImportShape and before ToRowBuffer so the copied row reflects the added
            // points.
            crossSection.ApplyTableChanges();
            crossSection.Row.ToRowBuffer(row);
        }

        protected virtual void Assign(T entity, He7CrossSection crossSection)
        {
            crossSection.AssignId(entity.Name);
            crossSection.Closed = entity.Geschlossen;
            // A zero Profilhoehe falls back to DEFAULT_WIDTH_HEIGHT, so 0 becomes 1.0 while 2.5
            // stays 2.5; width is not set here.
            crossSection.Height = entity.Profilhoehe != 0 ? entity.Profilhoehe : DEFAULT_WIDTH_HEIGHT;
            crossSection.ShortDescription = entity.Kurzbezeichnung;
            crossSection.LongDescription = entity.Langbezeichnung;
            crossSection.Remark = entity.Kommentar;

            ImportShape(entity, crossSection);
        }

        protected virtual void ImportShape(T entity, He7CrossSection crossSection)
        {
            // Points are added in Tabelle's enumeration order, and each key and value pair becomes
            // one tabular point.
            foreach (var value in entity.Tabelle)
            {
                // do not set Height and Width in the crossSection!
                // This value is represented in the data set twice, which leads
                // to problems in some calculators; therefore, only Height (!)
                // should be set according to the table values.
                crossSection.TableValues.AddValue(crossSection.CreateNewTabularPoint(value.Key, value.Value));
            }
        }

        protected abstract He7CrossSection CreateCrossSection();

        #endregion Methods
    }
}
