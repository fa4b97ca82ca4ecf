using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Structure
{
    internal class He7ItemEditors : FogItemEditors
    {
        public He7ItemEditors(IFogStructure structure)
            : base(structure)
        {
        }

        /// <summary>
        /// A null owner falls back to the project's main window. If the group or the object is not
        /// found, nothing is shown.
        /// </summary>
        public override void Show(IWin32Window owner, string elementName, int oid)
        {
            if (owner == null)
            {
                owner = DefaultWindow;
            }
                                                                       
            var group = Structure.ObjectGroupFactory.GetGroup(elementName);
            
            if (group != null)
            {
                var item = group.GetObject(oid);

                if (item != null)
                {
                    // Manholes and pipes are opened through their top-level object, so the editor
                    // shows the whole composite.
                    if (elementName == "Manhole" || elementName == "Pipe")
                        item = Structure.ObjectGroupFactory.GetTopObject(item);                    

                    // Objects without their own editor are shown through their parent. This goes
                    // up only one level.
                    if (!item.HasOwnControl && item.Parent != null)
                    {
                        item = item.Parent;
                    }

                    Show(owner, item);
                }
            }
        }

        public override DialogResult ShowDialog(IWin32Window owner, string elementName, int oid)
        {
            if (owner == null)
            {
                owner = DefaultWindow;
            }

            var group = Structure.ObjectGroupFactory.GetGroup(elementName);

            if (group != null)
            {
                var item = group.GetObject(oid);

                if (item != null)
                {
                    if (elementName == "Manhole" || elementName == "Pipe")
                        item = Structure.ObjectGroupFactory.GetTopObject(item);                    

                    if (!item.HasOwnControl && item.Parent != null)
                    {
                        item = item.Parent;
                    }

                    return ShowModalInfoDialog(owner, item);
                }
            }

            // None means no group or object matched the name and oid.
            return DialogResult.None;
        }

        private IWin32Window DefaultWindow => Structure.Project.OwnerHWnd;
    }
}
