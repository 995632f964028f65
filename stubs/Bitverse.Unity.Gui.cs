// Stand-in for the Bitverse Unity GUI library (Bitverse.Unity.Gui), which no registry serves: a tree of
// controls with the properties and mouse events that the game's menus use. It draws nothing; the host
// raises the mouse events (RaiseMouseClick and the others) and reads the tree to print the screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bitverse.Unity.Gui
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseMoveEventHandler(object sender, Vector2 position);

    public class MouseEventArgs : EventArgs
    {
    }

    public struct Size
    {
        public float Width;
        public float Height;

        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }

    public struct Point
    {
        public float X;
        public float Y;

        public Point(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class BitControl
    {
        readonly List<BitControl> _controls = new List<BitControl>();
        BitControl _parent;

        public string Name { get; set; }
        public string Text { get; set; }
        public Texture Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public Color Color { get; set; } = Color.white;
        public Size Size { get; set; }
        public Point Location { get; set; }
        public object Data { get; set; }
        public bool playSound;
        public bool IsControlHover { get; set; }

        // What a tween set last; nothing is drawn.
        public float Scale { get; set; } = 1f;
        public float Rotation { get; set; }

        public IList<BitControl> Controls { get { return _controls.AsReadOnly(); } }

        public BitControl Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent._controls.Remove(this);
                _parent = value;
                if (value != null) value._controls.Add(this);
            }
        }

        public BitStage Stage
        {
            get { return _parent == null ? this as BitStage : _parent.Stage; }
        }

        public Rect Position
        {
            get { return new Rect(Location.X, Location.Y, Size.Width, Size.Height); }
        }

        // In stage coordinates.
        public Rect AbsolutePosition
        {
            get
            {
                Vector2 origin = _parent == null ? new Vector2(0, 0) : _parent.AbsolutePosition.position;
                return new Rect(origin.x + Location.X, origin.y + Location.Y, Size.Width, Size.Height);
            }
            set
            {
                Vector2 origin = _parent == null ? new Vector2(0, 0) : _parent.AbsolutePosition.position;
                Location = new Point(value.position.x - origin.x, value.position.y - origin.y);
            }
        }

        public void SetColor(Color color)
        {
            Color = color;
        }

        // The scene's layout is not in this code: a control that the scene would hold and that is not
        // there is made here, as a group inside this one.
        public BitControl FindControl(string name)
        {
            return Find(name) ?? new BitGroup { Name = name, Parent = this };
        }

        BitControl Find(string name)
        {
            foreach (BitControl c in _controls)
            {
                BitControl found = c.Name == name ? c : c.Find(name);
                if (found != null) return found;
            }
            return null;
        }

        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseMoveEventHandler MouseMove;

        // Each returns false when nothing listens.
        public bool RaiseMouseClick(MouseEventArgs e)
        {
            return Raise(MouseClick, e);
        }

        public bool RaiseMouseDown(MouseEventArgs e)
        {
            return Raise(MouseDown, e);
        }

        public bool RaiseMouseUp(MouseEventArgs e)
        {
            return Raise(MouseUp, e);
        }

        public bool RaiseMouseMove(Vector2 position)
        {
            if (MouseMove == null) return false;
            MouseMove(this, position);
            return true;
        }

        bool Raise(MouseEventHandler handler, MouseEventArgs e)
        {
            if (handler == null) return false;
            handler(this, e);
            return true;
        }
    }

    public class BitGroup : BitControl
    {
        public Texture2D bgImage;
    }

    public class BitWindow : BitGroup
    {
    }

    public class BitStage : BitGroup
    {
        // The stand-in's stage is not scaled: stage and screen coordinates are the same.
        public Vector2 ToScreenCoord(Vector2 point)
        {
            return point;
        }
    }

    public class BitModelViewer : BitControl
    {
    }
}
