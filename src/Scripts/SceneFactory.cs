/*
 * Scene factory whose constructor subscribes an empty handler to the group of terrain entities and
 * registers six scene event methods on the context: OnInit, OnPreload, OnStart, OnPause, OnResume
 * and OnResult. Each handler returns null, and OnInit also logs a warning.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
    public class SceneFactory {
        private IContext _Context;
        private ResourceSystem _System;
        private IGroup _TerrianGroup;

        public SceneFactory(ResourceSystem system, IContext context) {
            _Context = context;
            _System = system;

            _TerrianGroup = context.GetGroup(Matcher.AllOf(typeof(TerrainComponent).FullName));
            _TerrianGroup.OnEntityAdded += (sender, args) => {
             
            };

            _Context.DeclareMethod(SCENE_EVNT.OnInit, arguments => {
                Debug.LogWarning("SCENE OnInit");
                return null;
            });
            _Context.DeclareMethod(SCENE_EVNT.OnPreload, arguments => { return null; });
            _Context.DeclareMethod(SCENE_EVNT.OnStart, arguments => { return null; });
            _Context.DeclareMethod(SCENE_EVNT.OnPause, arguments => { return null; });
            _Context.DeclareMethod(SCENE_EVNT.OnResume, arguments => { return null; });
            _Context.DeclareMethod(SCENE_EVNT.OnResult, arguments => { return null; });
        }
    }
}
