/*
 * Opens editors and viewers for structure objects chosen by element name and object id. Show and
 * ShowDialog look the object up the same way: find the object group, fetch the object, lift
 * manholes and pipes to their top object, and use the parent when the object has no control of its
 * own. ShowCrossingSection builds a cross-section name from a pipe's attributes, loads it through
 * a cross-section workspace and opens a non-modal viewer. When no owner window is given, the
 * project's owner window is used.
 */
using System.Windows.Forms;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Structure
{
    internal class He7ItemEditors : FogItemEditors
    {
        public He7ItemEditors(IFogStructure structure)
            : base(structure)
        {
        }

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
                    // Manholes and pipes are replaced by the top object the factory returns for
                    // them, so the editor opened belongs to that object and not to the picked
                    // part.
                    if (elementName == "Manhole" || elementName == "Pipe")
                        item = Structure.ObjectGroupFactory.GetTopObject(item);                    

                    // Only one level is climbed: an object without its own control is shown
                    // through its parent, and that parent is used even if it has no control
                    // either.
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

            // Returned when the element name has no group or the id has no object, so callers can
            // tell that no dialog was shown.
            return DialogResult.None;
        }

        /// <summary>
        /// Shows the cross section of the pipe (its standard profile, or the special profile or open
        /// channel it names) in the viewer, scaled to the pipe's width and height. Nothing is shown
        /// when the pipe or its profile is not found.
        /// </summary>
        public override void ShowCrossingSection(int pipeObjectId)
        {
            var pipe = Structure.ObjectGroupFactory.GetGroup(StructureConstants.Pipes.ELEMENT_NAME)?.GetObject(pipeObjectId) as He7PipeObject;
            if (pipe == null)
            {
                return;
            }

            var crossSectionName = new He7CrossSectionName
            {
                SectionType = pipe.GetCrossSectionType(),
                CustomSectionId = pipe.GetValue("SpecialCrossSectionId") as string
            };
            // Only standard profiles are built; the others are read from their dataset by id.
            if (crossSectionName.IsInvalid || (!crossSectionName.IsCrossSectionStandard && crossSectionName.DatasetType == CrossSectionClassType.None))
            {
                return;
            }

            // The workspace is initialized with the structure before loading; when nothing loads
            // for the name, no viewer is shown.
            var workspace = new He7CrossSectionWorkspace();
            workspace.Initialize(Structure);
            IHe7CrossSection crossSection = workspace.LoadSingleItem(crossSectionName);
            if (crossSection == null)
            {
                return;
            }

            // The profile is sized from the pipe's Width and Diameter attributes, which serve as
            // its width and height.
            crossSection.ScaleToFitVisualSize(FogValuesConverter.ToDouble(pipe.GetValue("Width")), FogValuesConverter.ToDouble(pipe.GetValue("Diameter")));
            // Standard profiles are built as special (tabular) sections.
            CrossSectionClassType typeCode = crossSectionName.IsCrossSectionStandard ? CrossSectionClassType.Special : crossSectionName.DatasetType;
            var viewer = new He7CrossingSectionViewerDialog
            {
                Extension = Structure.Extension,
                CrossSection = crossSection,
                Format = workspace.GetDataFormat(typeCode, crossSection.Format)
            };
            // The viewer is non-modal and always owned by the project's window, because this
            // method takes no owner.
            viewer.Show(DefaultWindow);
        }

        private IWin32Window DefaultWindow => Structure.Project.OwnerHWnd;
    }
}
