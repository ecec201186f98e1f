/*
 * When the entity initializes, runs the base setup, then creates the panel's FairyGUI component
 * from the "ExitGameView" object of the "Cover" package, and only then calls InitPanel.
 */
using FairyGUI;
using GameMain.ECS;
using Scripts;

namespace Assets.Scripts.Panels.ExitPanel
{
    internal class ExitGameView : PanelComponent
    {
        public override void Initialize(IEntity entity)
        {
            base.Initialize(entity);
            View = UIPackage.CreateObject("Cover", "ExitGameView").asCom;
            InitPanel();
        }
    }
}
