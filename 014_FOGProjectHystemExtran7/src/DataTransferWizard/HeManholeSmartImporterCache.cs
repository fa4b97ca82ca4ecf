/*
 * Fills the manhole cache from the "Manhole" feature class, reading each row's id, coordinates and
 * storage, soakaway and outlet flags. A query filter limits the cursor to these fields and to rows
 * whose id is not null. Each row with a non-empty id and both coordinates becomes an
 * ImportManholeInfo, whose flags record what the manhole had before the import. An id already held
 * in m_items is skipped, so the first row read for an id is the one kept.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Represents Manhole cache
    /// </summary>
    public class HeManholeSmartImporterCache : ManholeSmartImporterCache
    {
        /// <summary>
        /// Define manhole cach
        /// </summary>
        public override void Cache()
        {
            //get the definition
            var manhole = Structure[ "Manhole" ];

            //get the main fields that we need
            var idField = manhole.Fields.IDField;
            // Fields are looked up by name, so the "Manhole" definition must contain all five of
            // them.
            var xField = manhole.Fields[ "XCoord" ];
            var yField = manhole.Fields[ "YCoord" ];
            var storageField = manhole.Fields[ "Storage" ];
            var soakawayField = manhole.Fields[ "Soakaway" ];
            var outletField = manhole.Fields[ "Outlet" ];

            //ensure we have the appropriate unique values in this list
            var queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(
                    manhole,
                    true,
                    true,
                    idField.InternalName,
                    xField.InternalName,
                    yField.InternalName,
                    storageField.InternalName,
                    soakawayField.InternalName,
                    outletField.InternalName ),
                 // clauses
                 FogQueryConstructor.FieldIsNotNull( idField.ESRIName ) );

            using ( var cursor = FOGCursor.MakeSearchCursor( manhole.ESRIFeatureClass, queryFilter, true ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    var id = ( string )GdbUtils.GetRowValue( row, idField.ESRIIndex );

                    // The filter drops only null ids, so an empty id can still reach this point
                    // and is skipped here.
                    if ( string.IsNullOrEmpty( id ) )
                    {
                        continue;
                    }

                    var xCoord = GdbUtils.GetRowValue( row, xField.ESRIIndex );
                    var yCoord = GdbUtils.GetRowValue( row, yField.ESRIIndex );

                    var hasStorage = FogValuesConverter.ToBoolean( GdbUtils.GetRowValue( row, storageField.ESRIIndex ), false );
                    var hasSoakaway = FogValuesConverter.ToBoolean( GdbUtils.GetRowValue( row, soakawayField.ESRIIndex ), false );
                    var HasOutlet = FogValuesConverter.ToBoolean( GdbUtils.GetRowValue( row, outletField.ESRIIndex ), false );

                    //add the manhole
                    if ( !m_items.ContainsKey( id ) && xCoord != null && yCoord != null )
                    {
                        // The coordinates are cast to double, so both fields must hold doubles. A
                        // row missing either coordinate is never cached, even when its id is
                        // valid.
                        var item = new ImportManholeInfo(
                           id,
                           ( double )xCoord,
                           ( double )yCoord )
                        {
                            HasBasinBefore = hasStorage,
                            HasSoakawayBefore = hasSoakaway,
                            HasOutletBefore = HasOutlet
                        };

                        Add( id, item );
                    }
                }
            }

            // The filter is released only after the cursor's using block has closed.
            queryFilter.ReleaseComObject();
        }
    }
}
