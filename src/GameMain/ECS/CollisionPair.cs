/*
 * Tests every entity of one group against every entity of another and passes each colliding pair
 * to a handler. The handler decides both whether a pair collides and what happens when it does, so
 * this class only does the pairing and the calls.
 */
namespace GameMain.ECS
{
    public class CollisionPair
    {
        protected IGroup _GroupEntitiesA;
        protected IGroup _GroupEntitiesB;
        protected ICollisionHandler _Handler;

        public CollisionPair(IGroup group1, IGroup group2, ICollisionHandler handler)
        {
            _GroupEntitiesA = group1;
            _GroupEntitiesB = group2;
            _Handler = handler;
        }

        /// <summary>
        /// Each entity of A is tested against each entity of B, so the cost is the product of the
        /// two counts: 10 by 20 entities means 200 tests. If both groups are the same group, each
        /// entity is also tested against itself, and each pair is tested twice, once in each order.
        /// </summary>
        public void CheckCollisions()
        {
            var hander = _Handler;
            var entitiesA = _GroupEntitiesA.GetEntities();
            var entitiesB = _GroupEntitiesB.GetEntities();

            var totalA = entitiesA.Length;
            var totalB = entitiesB.Length;


            for (int i = 0; i < totalA; i++)
            {
                IEntity eA = entitiesA[i];

                for (int j = 0; j < totalB; j++)
                {
                    IEntity eB = entitiesB[j];
                    if (hander.CollisionExists(eA, eB))
                    {
                        hander.HandleCollision(eA, eB);
                    }
                }
            }
        }
    }
}
