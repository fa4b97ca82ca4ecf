/*
 * Wraps one metagroup row as an object: the ID and the Name both read and write the row's
 * MetaGroupId column, Comments maps to the Remark column, and each write goes through the
 * inherited SetRowValue along with the column name.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.RowDataset;
using FOG.Project.SpecificObjects.Parameters;
using System;
using System.Diagnostics;
using System.Linq.Expressions;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
    internal class He7MetaGroup : He7Parameter, IHe7MetaGroup
    {
        // CONSTRUCTORS

        public He7MetaGroup(IFogRow row) : base(row) { }

        public He7MetaGroup(IRowBuffer esriRow, IFogElement element) : base(esriRow, element) { }

        /// <summary>
        /// ID has no storage of its own and is the MetaGroupId value, so renaming a metagroup also
        /// changes its ID.
        /// </summary>
        public override string ID => this.Name;

        /// <summary>
        /// A new id is written through the Name setter, so it is stored like any other Name edit.
        /// </summary>
        public override void AssignId(string newId)
        {
            this.Name = newId;
        }

        public string Name
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("MetaGroupId");
            [DebuggerStepThrough]
            set
            {
                Expression<Func<string>> expression = () => Name;
                SetRowValue("MetaGroupId", value, expression);
            }
        }

        public string Comments
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Remark");
            [DebuggerStepThrough]
            set
            {
                Expression<Func<string>> expression = () => Comments;
                SetRowValue("Remark", value, expression);
            }
        }
    }
}
