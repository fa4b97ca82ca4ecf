/*
 * Pairs a source value matcher with the target table whose fields the copiers iterate. Both can be
 * given directly. When the context is built from a field mapping, the matcher wraps that mapping
 * and the target table is the mapping's Target, so the matcher and the target describe the same
 * field layout.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class MappedRowValueMatchingContext : IMappedRowValueMatchingContext
    {
        public MappedRowValueMatchingContext(IMappedRowValueMatcher sourceValuesMatcher, ITable targetDataset)
        {
            if (sourceValuesMatcher == null)
            {
                throw new ArgumentNullException("sourceValuesMatcher");
            }

            if (targetDataset == null)
            {
                throw new ArgumentNullException("targetDataset");
            }

            SourceValuesMatcher = sourceValuesMatcher;
            TargetDataset = targetDataset;
        }

        public MappedRowValueMatchingContext(IFogConvertableFieldMappingProvider2 fieldMapping)
        {
            if (fieldMapping == null)
            {
                throw new ArgumentNullException("fieldMapping");
            }

            SourceValuesMatcher = new MappedRowValueMatcher(fieldMapping);
            // Target field positions in this table are the indexes the matcher resolves through
            // the same mapping.
            TargetDataset = fieldMapping.Target;
        }

        public MappedRowValueMatchingContext(IFogConvertableFieldMappingProvider fieldMapping)
        {
            if (fieldMapping == null)
            {
                throw new ArgumentNullException("fieldMapping");
            }

            SourceValuesMatcher = new MappedRowValueMatcher(fieldMapping);
            TargetDataset = fieldMapping.Target;
        }

        /// <summary>
        /// Every constructor sets both properties once, and being getter-only they cannot change
        /// afterwards.
        /// </summary>
        public IMappedRowValueMatcher SourceValuesMatcher { get; }

        public ITable TargetDataset { get; }
    }
}
