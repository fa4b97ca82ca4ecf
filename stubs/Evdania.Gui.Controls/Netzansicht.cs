// Stands in for the maker's library Evdania.Gui.Controls (interfaces of the network view).
namespace Evdania.Gui.Controls
{
    /// <summary>Names of the node and link selected in a network view.</summary>
    public interface INetzansichtSelectedNodeAndLink
    {
        string GetSelectedNodeName();

        string GetSelectedLinkName();
    }

    /// <summary>A network view that hands out its selected elements themselves.</summary>
    public interface INetzansichtOwner
    {
        bool IsSingleNodeSelected { get; }

        object GetSelectedNode();

        bool IsSingleLinkSelected<T>();

        object GetSelectedLink();
    }
}
