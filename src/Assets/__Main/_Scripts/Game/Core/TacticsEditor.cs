/*
 * Holds eighteen pitch points and five formations that each pick eleven of them, drawn on a pitch
 * area. Awake builds the shared point list that GetFormationPoints, Tactics and every handler
 * index by id, so it must run before them. LoadPlayerHandlers rebuilds one handler per player, and
 * GetNearActivePoint finds the formation point nearest a stage position so a marker can snap to
 * it.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public class TacticsEditor : MonoBehaviour
{
    public static BitControl areaControl;
    public static List<TacticalPoint> points;

    public BitControl area;

    static List<TacticsEditorHandler> _handlers = new List<TacticsEditorHandler>();

    #region Points
    // gk dl dc1 dc2 dc3 dr dmc ml mc1 mc2 mc3 mr amc fl fc1 fc2 fc3 fr, on a pitch of 300 x 400, own goal below
    static readonly float[] _pointX = { 150, 30, 95, 150, 205, 270, 150, 30, 95, 150, 205, 270, 150, 50, 110, 150, 190, 250 };
    static readonly float[] _pointY = { 370, 300, 300, 300, 300, 300, 240, 190, 190, 190, 190, 190, 130, 70, 70, 70, 70, 70 };

    // the point ids of f451, f442, f433, f352, f343
    static readonly int[][] _formations =
    {
        new int[] { 0, 1, 2, 4, 5, 7, 8, 9, 10, 11, 15 },
        new int[] { 0, 1, 2, 4, 5, 7, 8, 10, 11, 14, 16 },
        new int[] { 0, 1, 2, 4, 5, 8, 9, 10, 13, 15, 17 },
        new int[] { 0, 2, 3, 4, 7, 8, 9, 10, 11, 14, 16 },
        new int[] { 0, 2, 3, 4, 7, 8, 10, 11, 13, 15, 17 }
    };

    static readonly Color[] _posColors =
    {
        Trans.MakeColor(255, 175, 0),
        Trans.MakeColor(0, 95, 150),
        Trans.MakeColor(70, 170, 0),
        Trans.MakeColor(210, 40, 40)
    };
    #endregion

    void Awake()
    {
        // Static so handlers created elsewhere can parent to the area and convert to stage
        // coordinates.
        areaControl = area;
        points = new List<TacticalPoint>();
        for (int i = 0; i < _pointX.Length; i++)
        {
            points.Add(new TacticalPoint(i, new Vector2(_pointX[i], _pointY[i])));
        }
    }

    public static List<TacticalPoint> GetFormationPoints(Formation formation)
    {
        // Returns the shared TacticalPoint objects, so handler links set on them are seen by every
        // caller; ids come out ascending.
        return new List<int>(_formations[(int)formation]).ConvertAll(id => points[id]);
    }

    // a player keeps the point he stood on
    public static void LoadPlayerHandlers(List<Player> players)
    {
        // Old markers are detached and every point's back link cleared before new handlers are
        // made, so no point keeps a handler of a replaced player.
        foreach (TacticsEditorHandler h in _handlers)
        {
            h.control.Parent = null;
        }
        _handlers.Clear();
        foreach (TacticalPoint p in points)
        {
            p.handler = null;
        }

        foreach (Player player in players)
        {
            TacticalPoint old = player.GetTacticalPoint();
            player.tacticsHandler = new TacticsEditorHandler(player);
            // The old point is looked up again by id in the current list, which also works when
            // the old object came from an earlier list.
            player.tacticsHandler.FocusPoint(old == null ? null : points[old.id], false);
            _handlers.Add(player.tacticsHandler);
        }
    }

    // coord in stage coordinates
    public static TacticalPoint GetNearActivePoint(Vector2 coord, TacticalPoint except)
    {
        Vector2 origin = areaControl.AbsolutePosition.position;
        TacticalPoint near = null;
        float nearDistance = float.MaxValue;
        foreach (TacticalPoint p in GetFormationPoints(Tactics.current.activeFormation))
        {
            // Point positions are relative to the area, so its absolute position is added; on a
            // tie the earlier point stays because the test is strict.
            float d = Vector2.Distance(coord, new Vector2(origin.x + p.position.x, origin.y + p.position.y));
            if (p != except && d < nearDistance)
            {
                near = p;
                nearDistance = d;
            }
        }
        return near;
    }

    public static TacticalPoint GetNearActivePointAsRealCoord(Vector2 screenCoord)
    {
        // the stage is not scaled: screen and stage coordinates are the same
        return GetNearActivePoint(screenCoord, null);
    }

    public static Color GetPosColor(MainPos pos)
    {
        // Indexed by MainPos order G, D, M, F.
        return _posColors[(int)pos];
    }
}
