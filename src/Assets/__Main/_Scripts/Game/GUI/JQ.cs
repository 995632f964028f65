/*
 * Runs tweens on GUI controls: fades, scales, moves, rotations and timed callbacks. Each call
 * records a Tween, and a Runner behaviour on its own GameObject advances every tween each frame by
 * delta time, applying its step with progress from 0 to 1 and calling done at the end.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public delegate void JQEvent(BitControl control);

public static class JQ
{
    class Tween
    {
        public BitControl control;
        public string kind;
        public float seconds;
        public float time;
        public Action<float> step;
        public JQEvent done;
    }

    class Runner : MonoBehaviour
    {
        void Update()
        {
            // Iterates a copy so steps and callbacks may start or replace tweens; a tween replaced
            // this frame still steps once, but its done is skipped because Remove fails.
            foreach (Tween t in _tweens.ToArray())
            {
                t.time += Time.deltaTime;
                // Progress clamps to 1, and zero seconds finishes on the first frame.
                float k = t.seconds > 0 ? Math.Min(t.time / t.seconds, 1f) : 1f;
                if (t.step != null)
                {
                    t.step(k);
                }
                if (k >= 1f && _tweens.Remove(t) && t.done != null)
                {
                    t.done(t.control);
                }
            }
        }
    }

    static readonly List<Tween> _tweens = new List<Tween>();
    static Runner _runner;

    // A new tween of a kind on a control takes the place of the old one.
    static void Add(BitControl c, string kind, float seconds, Action<float> step, JQEvent done)
    {
        // Unity's null check also catches a destroyed runner, and tweens left from it are dropped
        // before a new one is made.
        if (!_runner)
        {
            _tweens.Clear();
            _runner = new GameObject("JQ").AddComponent<Runner>();
        }
        if (kind != null)
        {
            // Trigger passes no kind, so timers never replace each other.
            _tweens.RemoveAll(t => t.control == c && t.kind == kind);
        }
        Tween tween = new Tween();
        tween.control = c;
        tween.kind = kind;
        tween.seconds = seconds;
        tween.step = step;
        tween.done = done;
        _tweens.Add(tween);
    }

    static float Lerp(float from, float to, float k)
    {
        return from + (to - from) * k;
    }

    #region Fade
    public static void Fade(BitControl c, float to, float seconds, JQEvent done = null)
    {
        Fade(c, c.Color.a, to, seconds, done);
    }

    public static void Fade(BitControl c, float from, float to, float seconds, JQEvent done = null)
    {
        c.Visible = true;
        // Alpha is set to from at once, so the fade starts there.
        SetOpacity(c, from);
        Add(c, "fade", seconds, k => SetOpacity(c, Lerp(from, to, k)), done);
    }

    public static void SetOpacity(BitControl c, float opacity)
    {
        Color color = c.Color;
        color.a = opacity;
        c.Color = color;
    }
    #endregion

    #region Scale
    public static void Scale(BitControl c, float to, float seconds, JQEvent done = null)
    {
        Scale(c, c.Scale, to, seconds, done);
    }

    public static void Scale(BitControl c, float from, float to, float seconds, JQEvent done = null)
    {
        c.Scale = from;
        Add(c, "scale", seconds, k => c.Scale = Lerp(from, to, k), done);
    }

    public static void SetScale(BitControl c, float scale)
    {
        c.Scale = scale;
    }
    #endregion

    // from and to in its parent, speed in pixels a second
    public static void Move(BitControl c, Vector2 from, Vector2 to, float speed)
    {
        // Duration comes from distance: 150 pixels at 300 a second gives 0.5 seconds.
        float seconds = Vector2.Distance(from, to) / speed;
        c.Location = new Point(from.x, from.y);
        Add(c, "move", seconds, k => c.Location = new Point(Lerp(from.x, to.x, k), Lerp(from.y, to.y, k)), null);
    }

    public static void Rotate(BitControl c, float degrees, float seconds)
    {
        // The turn is relative to the rotation at the time of the call.
        float from = c.Rotation;
        Add(c, "rotate", seconds, k => c.Rotation = from + degrees * k, null);
    }

    public static void Trigger(float seconds, JQEvent done, BitControl c)
    {
        // A timer: after seconds, done is called with c.
        Add(c, null, seconds, null, done);
    }

    public static void Show(BitControl c)
    {
        c.Visible = true;
    }

    public static void Hide(BitControl c)
    {
        c.Visible = false;
    }
}
