/*
 * Exposes one rule row as typed properties: each getter reads a named column from the wrapped row,
 * and each setter writes it back through the base SetRowValue, passing the property itself as a
 * lambda. The rule's identity is its name, stored in the RuleID column, so ID and AssignId both go
 * through Name.
 */
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Rules
{
    internal sealed class He7Rule : He7Parameter, IHe7Rule
    {
        public He7Rule(IFogRow row) : base(row)
        { }

        public string Name
        {
            get { return Row.GetRowValue<string>("RuleID"); }
            set { SetRowValue<string>("RuleID", value, () => Name); }
        }

        public string Comment
        {
            get { return Row.GetRowValue<string>("Remark"); }
            set { SetRowValue<string>("Remark", value, () => Comment); }
        }

        public int? Priority
        {
            get { return Row.GetNullableRowValue<int>("Priority"); }
            set { SetRowValue<int?>("Priority", value, () => Priority); }
        }

        public bool? Active
        {
            get { return Row.GetNullableRowValue<bool>("Active"); }
            set { SetRowValue("Active", value, () => Active); }
        }

        public string Content
        {
            get { return Row.GetRowValue<string>("Content"); }
            set { SetRowValue<string>("Content", value, () => Content); }
        }

        public override string ID => Name;
        /// <summary>
        /// Renaming writes the RuleID column, so ID returns the new value at once; Comment,
        /// Priority, Active and Content stay unchanged.
        /// </summary>
        public override void AssignId(string newId)
        {
            Name = newId;
        }
    }
}
