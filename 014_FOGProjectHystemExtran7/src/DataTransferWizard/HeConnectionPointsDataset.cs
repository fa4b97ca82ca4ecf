using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
public class HeConnectionPointsDataset : System.IDisposable
{
    public HeConnectionPointsDataset(IFogStructure structure)
    {
        Structure = structure;
    }

    ~HeConnectionPointsDataset()
    {
        Dispose( false );
    }

    private IFogStructure Structure { get; set; }

    protected HashSet<string> m_connectionPoints;
    private FOGCursor m_connectionPointFeatureCursor;

    public FOGCursor ConnectionPointFeatureCursor
    {
        get
        {
            // One insert cursor is created on first use and reused for every insert until Dispose.
            if ( m_connectionPointFeatureCursor == null )
            {
                IFogElement connectionPointDataLayer = Structure[ "ConnectionPoint" ];
                m_connectionPointFeatureCursor = FOGCursor.MakeInsertCursor( connectionPointDataLayer.ESRIFeatureClass, true );
            }

            return m_connectionPointFeatureCursor;
        }
    }

    public HashSet<string> ConnectionPoints
    {
        get
        {
            if ( m_connectionPoints == null )
            {
                CacheConnectionPoints();
            }
            return m_connectionPoints;
        }
    }

    public void CacheConnectionPoints()
    {
        m_connectionPoints = new HashSet<string>();

        IFogElement connectionPointDataLayer = Structure[ "ConnectionPoint" ];
        using ( FOGCursor cursor = FOGCursor.MakeSearchCursor( connectionPointDataLayer.ESRITable, null, true ) )
        {
            var idDestIndex = connectionPointDataLayer.Fields.IDField.ESRIIndex;
            foreach ( IRow destRow in cursor.Rows )
            {
                string destID = (string) GdbUtils.GetRowValue( destRow, idDestIndex );
                // Rows with a null or empty ID are skipped, and repeated IDs are kept once.
                if ( !string.IsNullOrEmpty( destID ) && !m_connectionPoints.Contains( destID ) )
                    m_connectionPoints.Add( destID );
            }

        }
    }

    /// <summary>
    /// The caller owns the returned buffer and must release it.
    /// </summary>
    public IFeatureBuffer CreateConnectionPointBuffer(ImportPipeInfo pipe)
    {
        IFogElement connectionPointDataLayer = Structure[ "ConnectionPoint" ];
        IFogElement pipeDataLayer = Structure[ "Pipe" ];
        var idConnIndex = connectionPointDataLayer.Fields.IDField.ESRIIndex;

        IPolyline polyline = GeometryUtils.CreatePolyline( new[]
            {
                GeometryUtils.CreatePoint( pipe.StartX, pipe.StartY, pipeDataLayer.ESRISpatialReference ),
                GeometryUtils.CreatePoint( pipe.EndX, pipe.EndY, pipeDataLayer.ESRISpatialReference ),
            } );

            IFeatureBuffer buffer =
            GdbUtils.CreateFeatureBuffer(connectionPointDataLayer.ESRIFeatureClass);

		buffer.Shape = GeometryUtils.Project(polyline, connectionPointDataLayer.ESRISpatialReference);
        connectionPointDataLayer.SetRowValue( buffer, connectionPointDataLayer.Fields.IDField.InternalName, pipe.ID );
        // Precondition: pipe must be a HeImportPipeInfo, or this cast throws.
        connectionPointDataLayer.SetRowValue( buffer, "Type", (short) ((HeImportPipeInfo)pipe).Type );

        return buffer;
    }

    public void CreateConnectionPoint(ImportPipeInfo pipe)
    {
        // A pipe ID becomes a point only once, whether it was already stored in the layer or
        // inserted earlier in this run. The ID is recorded only after InsertFeature returns, so a
        // failed insert leaves it unrecorded.
        if ( !ConnectionPoints.Contains( pipe.ID ) )
        {
            var buffer = CreateConnectionPointBuffer(pipe);

            ConnectionPointFeatureCursor.InsertFeature( buffer );
            ConnectionPoints.Add(pipe.ID);

            CommonUtils.ReleaseComObject( buffer );
        }
    }

    public void Dispose()
    {
        Dispose( true );
    }

    private void Dispose( bool disposing )
    {
        // Finalization is suppressed only when Dispose is called explicitly.
        if (disposing) System.GC.SuppressFinalize(this);

        if ( m_connectionPointFeatureCursor != null )
        {
            m_connectionPointFeatureCursor.Dispose();
            m_connectionPointFeatureCursor = null;
        }
    }
}
}
