// Stand-in for FairyGUI's display list (GObject, GComponent, GProgressBar, GRichTextField, GRoot):
// the objects, their names, visibility, values and parent/child order; nothing is drawn.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public class GObject
    {
        public string name = string.Empty;
        public bool visible = true;
        public GComponent parent;

        public GComponent asCom
        {
            get { return this as GComponent; }
        }

        public GProgressBar asProgress
        {
            get { return this as GProgressBar; }
        }

        /// <summary>
        /// Sizes only matter on screen; there is no screen here.
        /// </summary>
        public void MakeFullScreen()
        {
        }

        /// <summary>
        /// Relations only move and size objects on screen; there is no screen here.
        /// </summary>
        public void AddRelation(GObject target, RelationType relationType)
        {
        }
    }

    public class GComponent : GObject
    {
        public List<GObject> _children = new List<GObject>();

        /// <summary>
        /// The first child of that name, or null.
        /// </summary>
        public GObject GetChild(string name)
        {
            return _children.Find(c => c.name == name);
        }

        public GObject AddChild(GObject child)
        {
            if (child.parent != null)
                child.parent._children.Remove(child);
            _children.Add(child);
            child.parent = this;
            return child;
        }

        public void SetChildIndex(GObject child, int index)
        {
            if (!_children.Remove(child))
                throw new ArgumentException("Not a child of this container");
            _children.Insert(Math.Clamp(index, 0, _children.Count), child);
        }
    }

    public class GProgressBar : GComponent
    {
        public double value;
    }

    public class GRichTextField : GObject
    {
        public string text = string.Empty;
    }

    public class GRoot : GComponent
    {
        public static readonly GRoot inst = new GRoot();

        /// <summary>
        /// The design size and the scale to the real screen only matter to drawing.
        /// </summary>
        public void SetContentScaleFactor(int designResolutionX, int designResolutionY, UIContentScaler.ScreenMatchMode screenMatchMode)
        {
        }
    }
}
