/*
 * Pairs an engine point with an integer parent identifier, exposing both read-only through the
 * IThiessenPoint interface declared alongside it.
 */
using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
    public class ThiessenPoint : IThiessenPoint
    {
        #region Public stuff

        public ThiessenPoint(IEnginePoint enginePoint, int parentId)
        {
            Point = enginePoint;
            ParentId = parentId;
        }

        public IEnginePoint Point { get; }

        public int ParentId { get; }

        #endregion
    }
}

namespace Thiessen
{
    public interface IThiessenPoint
    {
        IEnginePoint Point { get; }

        int ParentId { get; }
    }
}
