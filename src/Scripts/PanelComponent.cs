/*
 * Is a base for FairyGUI panels. InitPanel needs View to be assigned first; it names the panel
 * after its runtime type, makes the view fill the screen, adds it to the root and binds its size
 * to the root. ShowPanel and ClosePanel only toggle visibility and do nothing while View is null.
 */
using FairyGUI;
using GameMain.ECS;

namespace Scripts
{
    public class PanelComponent : EntityComponent
    {
        public string Title = string.Empty;
        public GComponent View { get; set; }

        public virtual void InitPanel()
        {
            Title = GetType().Name;
            View.MakeFullScreen();
            GRoot.inst.AddChild(View);
            // The size relation keeps the panel matching the root when the screen size changes.
            View.AddRelation(GRoot.inst, RelationType.Size);
        }

        public virtual void ShowPanel()
        {
            if (View != null)
            {
                View.visible = true;
                // Moves the panel to the last child index so it draws on top.
                GRoot.inst.SetChildIndex(View, GRoot.inst._children.Count - 1);
            }
        }

        public virtual void ClosePanel()
        {
            if (View != null)
            {
                View.visible = false;
            }
        }
    }
}
