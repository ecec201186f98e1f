namespace FairyGUI
{
    /// <summary>
    /// Order in which a container's children are drawn.
    /// </summary>
    public enum ChildrenRenderOrder
    {
        Ascent,
        Descent,
        Arch
    }

    public enum AlignType
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Define the autosize mode for Auto Size.
    /// </summary>
    public enum AutoSizeType
    {
        //The size of the object is fixed
        None,
        //Width and height are auto-scaled based on the content
        Both,
        //Height auto-scaled based on width
        Height,
        //Scale font size based width 
        Shrink
    }

    public enum ButtonMode
    {
        Common,
        Check,
        Radio
    }

    /// <summary>
    /// Render-target contract with a sorting order, a pre-update hook, a per-frame update given an
    /// UpdateContext, and a reload hook.
    /// </summary>
    public interface EMRenderTarget
    {
        int EM_sortingOrder { get; }
        void EM_BeforeUpdate();
        void EM_Update(UpdateContext context);
        void EM_Reload();
    }
}
