/*
 * Checks that BusinessEntity.CheckId gives a new entity a temporary negative key from the static
 * counter DatabaseEntity.NextDBId, and leaves a key that is already set alone. The Collection
 * attribute keeps xUnit from running these tests in parallel with others in the same collection.
 */
using Evdania.Business.Framework;
using Xunit;

namespace FOG.Tests.BusinessFramework
{
    [Collection("DatabaseEntity keys")]
    public class DatabaseEntityTests
    {
        private class Entity : BusinessEntity
        {
            public void Check()
            {
                CheckId();
            }
        }

        [Fact]
        public void A_new_entity_gets_temporary_negative_keys_starting_at_minus_three()
        {
            DatabaseEntity.NextDBId = -2;
            var first = new Entity();
            var second = new Entity();
            Assert.Equal(-1, first.Id);

            first.Check();
            second.Check();
            first.Check();

            // With NextDBId at -2, CheckId gives first -3 and second -4. The repeated call on
            // first keeps -3, and the counter is left at -4.
            Assert.Equal(-3, first.Id);
            Assert.Equal(-4, second.Id);
            Assert.Equal(-4, DatabaseEntity.NextDBId);
        }

        [Fact]
        public void An_entity_with_a_database_key_keeps_it()
        {
            var entity = new Entity { Id = 17 };
            entity.Check();
            Assert.Equal(17, entity.Id);
        }
    }
}
