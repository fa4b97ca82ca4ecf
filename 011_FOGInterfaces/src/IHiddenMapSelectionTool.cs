/*
 * Holds a key together with a map selection, a selection tool and a selection receiver, all of
 * them settable.
 */
namespace FOG.Interfaces
{
    public interface IHiddenMapSelectionTool
    {
        string Key { get; set; }

        IFogMapSelection MapSelection { get; set;}
        
        IFogMapSelectionTool SelectionTool { get; set;}

        IFogMapSelectionToolReceiver SelectionReceiver { get; set;}
    }
}
