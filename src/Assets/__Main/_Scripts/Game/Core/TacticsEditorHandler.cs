/*
 * One marker per player, a numbered control inside the tactics area, linking the player to a
 * TacticalPoint. FocusPoint moves the marker and keeps point.handler pointing back at it; mouse
 * down and up are passed out through the select and unselect callbacks.
 */
using Bitverse.Unity.Gui;
using UnityEngine;

public delegate void TacticsHandlerEvent(TacticsEditorHandler handler);

public class TacticsEditorHandler
{
    public Player player;
    public BitControl control;
    public TacticalPoint point;
    public TacticsHandlerEvent OnHandlerSelect;
    public TacticsHandlerEvent OnHandlerUnSelect;

    public TacticsEditorHandler(Player Player)
    {
        player = Player;
        control = new BitGroup();
        control.Name = "handler";
        control.Text = player.data.per.number.ToString();
        // Needs TacticsEditor.Awake first so areaControl is set.
        control.Parent = TacticsEditor.areaControl;
        control.MouseDown += Control_MouseDown;
        control.MouseUp += Control_MouseUp;
    }

    // in stage coordinates
    public Vector2 Coord
    {
        get { return control.AbsolutePosition.position; }
        set
        {
            Rect r = control.AbsolutePosition;
            r.position = value;
            control.AbsolutePosition = r;
        }
    }

    // null takes the player off the pitch
    public void FocusPoint(TacticalPoint target, bool anim = true)
    {
        // The old point is cleared only if it still names this handler, so a point another handler
        // has since taken keeps that handler.
        if (point != null && point.handler == this)
        {
            point.handler = null;
        }

        point = target;
        control.Visible = point != null;
        if (point == null)
        {
            return;
        }

        point.handler = this;
        if (anim)
        {
            // Glides at 300 pixels a second, so 150 pixels take half a second; a new move replaces
            // one still running.
            JQ.Move(control, new Vector2(control.Location.X, control.Location.Y), point.position, 300);
        }
        else
        {
            control.Location = new Point(point.position.x, point.position.y);
        }
    }

    public void PlayScaleAnim()
    {
        // Snaps to half size and grows back to full in half a second.
        JQ.Scale(control, 0.5f, 1f, 0.5f);
    }

    void Control_MouseDown(object sender, MouseEventArgs e)
    {
        if (OnHandlerSelect != null)
        {
            OnHandlerSelect(this);
        }
    }

    void Control_MouseUp(object sender, MouseEventArgs e)
    {
        if (OnHandlerUnSelect != null)
        {
            OnHandlerUnSelect(this);
        }
    }
}
