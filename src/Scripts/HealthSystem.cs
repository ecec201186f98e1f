/*
 * Health ECS system whose Initialize only runs the base initialization.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts{
  //生命值系统
  public class HealthSystem:EcsSystem{

      public override void Initialize(){
          base.Initialize();

    
      }
    }
}
