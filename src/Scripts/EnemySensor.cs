/*
 * On each update, scans a sphere of radius AlertRadius on the Humans layer and picks the nearest
 * collider whose tag differs from this object's. It publishes that object to the blackboard as the
 * target, with IsTargetLiving set to true. InitSensor must have run first so that the blackboard
 * reference is set.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class EnemySensor : FPSSensor {
        public float AlertRadius = 18f;

        //保存视野内的目标
        public GameObject TargetObject;
        
        public override void InitSensor() {
            base.InitSensor();
        }

        public override void UpdateSensor() {
            LayerMask mask = 1 << LayerMask.NameToLayer("Humans");
            Collider[] cls = Physics.OverlapSphere(transform.position, AlertRadius, mask.value);
            if (cls.Length > 0) {
                GameObject trgObj = null;
                float nearestDistance = 0;
                foreach (Collider cl in cls) {
                    // Colliders that share this object's tag are skipped.
                    if (!cl.CompareTag(tag)) {
                        if (trgObj == null) {
                            trgObj = cl.gameObject;
                            // Example: enemies at 12 and 5 units give 12 as the first pick, then 5
                            // replaces it as the nearer one.
                            nearestDistance = (cl.gameObject.transform.position - transform.position).magnitude;
                        } else {
                            float distance = (cl.gameObject.transform.position - transform.position).magnitude;
                            if (distance < nearestDistance) { 
                                trgObj = cl.gameObject;
                                nearestDistance = distance;
                            }
                        }
                    }
                }

                // If every hit shared this object's tag, trgObj stays null and control falls
                // through to the clearing path.
                if (trgObj != null) {
                    TargetObject = trgObj;
                    _BlackBoard.AddData(AICond.IsTargetLiving, true);
                    _BlackBoard.AddData(AICond.Data.TargetObject, TargetObject);
                    return;
                }
            }

            // Only when no enemy is found is the target cleared from the blackboard.
            _BlackBoard.AddData(AICond.IsTargetLiving, false);
            _BlackBoard.AddData(AICond.Data.TargetObject, null);
            TargetObject = null;
        }
    }
}
