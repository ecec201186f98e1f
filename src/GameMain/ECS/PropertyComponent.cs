/*
 * MonoBehaviour holding a variable container that the constructor creates and names after this
 * type's full name. Unlike EventComponent's empty storage methods, these forward straight to the
 * container.
 */
using UnityEngine;

namespace GameMain.ECS
{
    public class PropertyComponent : MonoBehaviour
    {
        #region Field
        public IVariableContainer VariableContainer;
        #endregion Field
        #region Property
        public string Name { get { return GetType().FullName; } }
        #endregion Property
        #region Initializer
        public PropertyComponent()
        {
            VariableContainer = new VariableContainer(Name);
        }
        #endregion Initializer

        public void WriteToLocalStorage() { VariableContainer.WriteToLocalStorage(); }
        public void ReadFromLocalStorage() { VariableContainer.ReadFromLocalStorage(); }
    }
}
