using GameMain.ECS;
using Scripts;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The project's components run under the Unity stand-in in Unity's order: built through
    // GameContext.CreateEntity and Entity.AddComponent, then driven by the host's frame loop.
    public class UnityHostTests
    {
        [Fact]
        public void ComponentsAwakeBeforeInitialiseThenStartAndUpdateByFrame()
        {
            Host.Reset();
            Host.Platform = RuntimePlatform.LinuxPlayer;
            GameObject go = new GameObject("x");
            IEntity entity = GameContext.Instance.CreateEntity(go);

            // BodyComponent.Initialize attaches a method to the event container that
            // EntityComponent.Awake has added: Awake ran first, inside AddComponent.
            BodyComponent body = ((Entity)entity).AddComponent<BodyComponent>();
            Assert.Same(entity, body.Entity);
            Assert.True(body.IsHasMethod(E_EVT.OnBodyChanged));
            Assert.NotNull(go.GetComponent<PropertyComponent>());
            Assert.Same(body, entity.GetComponent(typeof(BodyComponent).FullName));
            Assert.True(entity.IsHasComponents(new[] { typeof(BodyComponent).FullName, typeof(EventComponent).FullName }));

            // FPSInputComponent sets its CharacterController up in Start and moves it in Update.
            CharacterController controller = ((Entity)entity).AddComponent<CharacterController>();
            FPSInputComponent input = ((Entity)entity).AddComponent<FPSInputComponent>();
            Assert.Same(input, entity.GetComponent(typeof(FPSInputComponent).FullName));
            Assert.Equal(2f, controller.height);

            Host.SetAxis("Vertical", 1f);
            Host.Frame();
            Assert.Equal(1.8f, controller.height);
            Vector3 first = go.transform.position;
            Assert.True(first.z > 0f);

            Host.Frame();
            Assert.True(go.transform.position.z > first.z);

            // Removal takes effect at once; the component then equals null.
            entity.RemoveComponent(typeof(FPSInputComponent).FullName);
            Assert.True(input == null);
            Assert.False(entity.IsHasComponent(typeof(FPSInputComponent).FullName));
        }
    }
}
