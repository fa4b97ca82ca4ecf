/*
 * Copies one source row into a target row of type TRow, field by field over the target dataset.
 * For each target field it asks the context's matcher for the mapped source value. It reprojects
 * the value when both fields are shapes, then hands it to SetTargetRowValue, which each subclass
 * implements for its own kind of target.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public abstract class AbstractRowCopier<TRow> 
        where TRow : class
    {
        protected AbstractRowCopier(IMappedRowValueMatchingContext matchingContext)
        {
            if (matchingContext == null)
            {
                throw new ArgumentNullException("matchingContext");
            }

            MatchingContext = matchingContext;
            Projector = new FogSimpleGeometryProjector();
        }

        private IMappedRowValueMatchingContext MatchingContext { get; }

        public IFogGeometryProjector Projector { get; set; }

        public void CopyValues(IRow sourceRow, TRow targetRow)
        {
            var context = MatchingContext;
            var targetDataset = context.TargetDataset;

            // Walks target fields, not source fields. A target field with no mapped source is left
            // untouched.
            for (int targetIndex = 0; targetIndex < targetDataset.Fields.FieldCount; targetIndex++)
            {
                var match = context.SourceValuesMatcher.MatchForTarget(sourceRow, targetIndex);

                if (match.IsMatch == false)
                {
                    continue;
                }

                object matchGeometry = match.Match;

                // Shape-to-shape matches require the target dataset to be a feature class, because
                // of this cast.
                if (match.IsShapeToShape)
                {
                    matchGeometry = Projector.ProjectToDataset(matchGeometry as IGeometry, (IFeatureClass)targetDataset);
                }

                try
                {
                    SetTargetRowValue(targetRow, targetIndex, matchGeometry);
                }
                catch (Exception e)
                {
                    // Wraps the failure with the source and target field names and the value, for
                    // example "Failed to copy NAME->NAME value X". A null value prints as empty.
                    throw new Exception(
                        "Failed to copy " + match.SourceFieldName + "->" +
                        targetDataset.Fields.get_Field(targetIndex).Name + " value " + (matchGeometry ?? string.Empty),
                        e);
                }
            }
        }

        protected abstract void SetTargetRowValue(TRow targetRow, int targetIndex, object sourceValue);
    }
}
