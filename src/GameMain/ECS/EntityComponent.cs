/*
 * MonoBehaviour base for entity components that forwards property and method calls to a
 * PropertyComponent and an EventComponent. Awake reuses those containers when the GameObject
 * already has them and adds them otherwise, so every wrapper below needs Awake to have run first;
 * before that, both fields are null. The Find methods can also move a component onto containers
 * found on another GameObject, passing the current ones to Combine first. Initialize sets the
 * owning entity separately from Awake.
 */
using UnityEngine;

namespace GameMain.ECS
{
    /// <summary>
    /// 行为逻辑和数据表现逻辑分离的组件
    /// </summary>
    [System.Serializable]
    public class EntityComponent : MonoBehaviour, IComponent,ICommonVarMethod, IStorage
    {
        #region Field
        private PropertyComponent _PropertyComponent = null;
        private EventComponent _EventComponent = null;
        /// <summary>
        /// 所属实体
        /// </summary>
        public IEntity Entity;
        #endregion Field
        #region Property
        public string Name { get { return GetType().FullName; } }
        #endregion Property
        
        /// <summary>
        /// 查找或添加属性与事件容器
        /// </summary>
        public virtual void Awake()
        {

            // On the first Awake both fields are null, so a found container is adopted without any
            // Combine. A new one is added only when the lookup fails.
            if (!FindPropertyContainer(gameObject))
            {
                _PropertyComponent = gameObject.AddComponent<PropertyComponent>();
            }
            if (!FindEventContainer(gameObject))
            {
                _EventComponent = gameObject.AddComponent<EventComponent>();
            }
        }

        public virtual void Initialize(IEntity entity)
        {
            Entity = entity;
        }
        
        public virtual void Load()
        {

        }

        /// <summary>
        /// Both lookup results are ignored. If go lacks a container, the current one stays in use.
        /// </summary>
        public virtual void FindBaseComponent(GameObject go)
        {
            FindPropertyContainer(go);
            FindEventContainer(go);
        }

        public virtual bool FindPropertyContainer(GameObject go)
        {
            var found = go.GetComponent<PropertyComponent>();
            if (found != null)
            {
                // When a container is already held, it is passed to Combine on the found one
                // before the field switches to the found container.
                if (_PropertyComponent != null)
                {
                    found.VariableContainer.Combine(_PropertyComponent.VariableContainer);
                }
                _PropertyComponent = found;
                return true;
            }

            return false;
        }

        public virtual bool FindEventContainer(GameObject go)
        {
            var found = go.GetComponent<EventComponent>();
            // Unlike the property lookup, an EventComponent whose MethodContainer is null counts
            // as not found, so Awake then adds another EventComponent.
            if (found != null && found.MethodContainer != null)
            {
                if (_EventComponent != null)
                {
                    found.MethodContainer.Combine(_EventComponent.MethodContainer);
                }
                _EventComponent = found;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Storage goes only through the property container; EventComponent's storage methods are
        /// not called from here.
        /// </summary>
        public virtual void WriteToLocalStorage() { _PropertyComponent.WriteToLocalStorage(); }

        public virtual void ReadFromLocalStorage() { _PropertyComponent.ReadFromLocalStorage(); }

        #region Event

        /// <summary>
        /// 声明方法
        /// </summary>
        public IMethod DeclareMethod(string mId, MethodHandler m) { return _EventComponent.MethodContainer.DeclareMethod(mId, m); }

        public bool IsHasMethod(string mId) { return _EventComponent.MethodContainer.GetMethod(mId) != null; }

        public IMethod GetMethod(string mId) { return _EventComponent.MethodContainer.GetMethod(mId); }

        public void UndeclareMehtod(string mId, MethodHandler m) { _EventComponent.MethodContainer.UndeclareMethod(mId, m); }

        public IMethod AttachMethod(string mId, MethodHandler m) { return _EventComponent.MethodContainer.AttachMethod(mId,m); }

        public T CallT<T>(string mId, params object[] arguments) { return _EventComponent.MethodContainer.CallT<T>(mId, arguments);}

        /// <summary>
        /// A missing method is only logged, and the call still goes on to the container.
        /// </summary>
        public object Call(string mId, params object[] arguments)
        {
            if (!IsHasMethod(mId))
            {
                GameMain.ECS.ECSLog.Inst.Error("Class={0}'s Method={1} is not exist", GetType().FullName, mId);
            }
            return _EventComponent.MethodContainer.Call(mId, arguments);
        }

        #endregion Event
        #region Property

        public bool IsHasProperty(string vId) { return _PropertyComponent.VariableContainer.IsHasVariable(vId); }

        /// <summary>
        /// Declares vId only when it is absent; otherwise the existing variable is returned and
        /// value is ignored. Example: AttatchP("hp", 100) then AttatchP("hp", 50) returns the
        /// variable from the first call without redeclaring it.
        /// </summary>
        public IVariable AttatchP(string vId, object value) {
            if (_PropertyComponent.VariableContainer.IsHasVariable(vId))
            {
                return GP(vId);
            }
            return AP(vId, value); 
        }

        public IVariable AP(string vId, object value) { return _PropertyComponent.VariableContainer.DeclareVariable(vId, value); }

        public IVariable SP(string vId, object value) {return _PropertyComponent.VariableContainer.ModifyVariable(vId, value); }

        public IVariable GP(string vId) { return _PropertyComponent.VariableContainer.GetVariable(vId); }

        /// <summary>
        /// GetPropertyValue and GetValue forward to the same container call with the same
        /// arguments.
        /// </summary>
        public object GetPropertyValue(string vId,object defaultValue) { return _PropertyComponent.VariableContainer.GetValue(vId,defaultValue); }

        public T GetValueT<T>(string vId, T defaultValue) { return _PropertyComponent.VariableContainer.GetValueT<T>(vId,defaultValue); }

        public object GetValue(string vId,object defaultValue) { return _PropertyComponent.VariableContainer.GetValue(vId, defaultValue); }

        /// <summary>
        /// Same as SetValueT below: both forward to the container's SetValueT.
        /// </summary>
        public void SetPropertyValue<T>(string vId,T value) { _PropertyComponent.VariableContainer.SetValueT<T>(vId, value); }
        
        public void SetValueT<T>(string vId,T value) { _PropertyComponent.VariableContainer.SetValueT<T>(vId, value); }

        public void BindProperty(string vId,VariableOnValueChanged evt) { _PropertyComponent.VariableContainer.Bind(vId, evt); }

        public void UnbindProperty(string vId,VariableOnValueChanged evt) { _PropertyComponent.VariableContainer.Unbind(vId, evt); }

        #endregion Property
    }
}
