/*
 * Entity component storing an integer CampType, which defaults to 1.
 */
using GameMain.ECS;

namespace Scripts {
    public class CampComponent : EntityComponent {
        public int CampType = 1;
    }
}
