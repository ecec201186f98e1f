// Stand-in for FairyGUI's Stage, UIConfig, UIContentScaler and RelationType: the settings the
// game passes at start-up, kept and otherwise unused since nothing is drawn.
namespace FairyGUI
{
    public class Stage
    {
        public static readonly Stage inst = new Stage();

        /// <summary>
        /// World-space panels are never drawn here, so there is nothing to sort.
        /// </summary>
        public void SortWorldSpacePanelsByZOrder(int panelSortingOrder)
        {
        }
    }

    public static class UIConfig
    {
        public static bool enhancedTextOutlineEffect;
        public static float buttonSoundVolumeScale = 1;
    }

    public class UIContentScaler
    {
        public enum ScreenMatchMode
        {
            MatchWidthOrHeight
        }
    }

    public enum RelationType
    {
        Size
    }
}
