/*
 * A MonoBehaviour with a write-only IsStriking property and an Awake hook, neither of which holds
 * any code.
 */
using UnityEngine;

namespace Scripts
{
    public class HitTargetBehaviour : MonoBehaviour
    {

        public bool IsStriking
        {
            set
            {
      
            }
        }

        private void Awake()
        {
        }
    }
}
