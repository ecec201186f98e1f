/*
 * Camp system that, on Initialize, fetches the context group of entities carrying a CampComponent;
 * Execute only calls the base.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts{
  //阵营系统
  public class CampSystem:EcsSystem{
      private IGroup _CampGroup;

      public override void Initialize(){
          base.Initialize();

          _CampGroup = _Context.GetGroup(Matcher.AllOf(typeof(CampComponent).FullName));
      }

      public override void Execute(){
        base.Execute();
      }
      
    }
}
