/*
 * Binds a row provider collection to one subtype. BindToSubtype clears the collection and stores a
 * field name and value; each newly registered row is stamped with that value, queries are narrowed
 * by a subtype strategy, and collections made from this one carry the same binding.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    public class SimpleSubtypeRowProviderCollection<T> : SimpleRowProviderCollection<T>
        where T : class, IFogObservableRowProvider
    {
        public SimpleSubtypeRowProviderCollection(IFogElement element)
            : base(element)
        { }

        public string SubtypeFieldName { get; private set; }
        public object SubtypeFieldValue { get; private set; } 

        public void BindToSubtype(string fieldName, object value)
        {
            // Clearing first keeps rows gathered under an earlier binding from staying in the
            // collection under the new one.
            Clear();
            SubtypeFieldName = fieldName;
            SubtypeFieldValue = value; 
        }

        protected override void RegisterNewRowAction(T rowProvider)
        {
            base.RegisterNewRowAction(rowProvider);
            // BindToSubtype has to run before rows are added, because the name and value are null
            // until then.
            rowProvider.Row[SubtypeFieldName] = SubtypeFieldValue; 
        }

        public override IQueryStrategyForRowProviders<T> CreateQueryStrategy()
        {
            return new SubtypeQueryStrategyForRowProviders<T>(
                Element, SubtypeFieldName, SubtypeFieldValue);
        }

        protected override IFogRowProviderCollection<T> MakeNewCollection()
        {
            var collection = new SimpleSubtypeRowProviderCollection<T>(Element);
            collection.BindToSubtype(SubtypeFieldName, SubtypeFieldValue);
            return collection;
        }
    }
}
