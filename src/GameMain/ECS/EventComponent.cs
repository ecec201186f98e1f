/*
 * MonoBehaviour that holds a method container. The constructor creates it and names it after this
 * type's full name, so it exists before Awake. Its storage methods do nothing.
 */
using UnityEngine;

namespace GameMain.ECS
{
    public class EventComponent : MonoBehaviour
    {
        #region Field
        public IMethodContainer MethodContainer;
        #endregion Field
        #region Property
        public string Name { get { return GetType().FullName; } }
        #endregion Property
        #region Initializer
        public EventComponent()
        {
            MethodContainer = new MethodContainer(Name);
        }
        #endregion Initializer

        public void WriteToLocalStorage(){}
        public void ReadFromLocalStorage(){}
    }
}
