/*
 * Input system that, on Initialize, gets the group of entities with FPSInputComponent and
 * subscribes an empty handler to its entity-added event.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts{
  //输入系统
  public class InputSystem:EcsSystem{
      private IGroup _InputGroup;

      public override void Initialize(){
          base.Initialize();

          _InputGroup = _Context.GetGroup(Matcher.AllOf(typeof(FPSInputComponent).FullName));
          _InputGroup.OnEntityAdded += (sender, args) => {
            
          };
      }
   
    }
}
