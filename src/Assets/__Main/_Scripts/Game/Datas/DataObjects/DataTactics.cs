/*
 * Stores a team's tactic settings and its starting eleven read from JSON: eleven player ids and
 * eleven position ids, paired by index. The position ids become TacticalPoint objects only when
 * SetupPoints runs, by lookup in TacticsEditor.points.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

[System.Serializable]
public class DataTactics
{
    public int id;
    public int team_id;
    public int mentality;
    public int defenceLine;
    public int converge;
    public int passDirection;
    public int passDistance;
    public int tempo;
    public int press;
    public int freekickDistance;
    public bool useCounterAttack;
    public bool useForwardPassing;
    public bool useLongTanc;
    public bool useShortCorner;
    public bool useLongGoalShot;
    public bool useOffsideTactic;

    public Player penaltyUser;
    
    public Player freekickUser;
    
    public List<int> pointIdList;
    
    public List<int> playerIdList;

    public List<TacticalPoint> points;

    public DataTactics()
    {
        playerIdList = new List<int>();
        pointIdList = new List<int>();
        points = new List<TacticalPoint>();
    }

    /// <summary>
    /// Reads keys player0 to player10 and pos0 to pos10, so entry i of playerIdList goes with entry
    /// i of pointIdList. This constructor leaves points unset, and neither constructor sets
    /// penaltyUser or freekickUser.
    /// </summary>
    public DataTactics(JSONNode data)
    {
        id = data["id"].AsInt;
        team_id = data["team_id"].AsInt;

        converge = data["converge"].AsInt;
        defenceLine = data["defenceLine"].AsInt;
        freekickDistance = data["freekickDistance"].AsInt;
        mentality = data["mentality"].AsInt;
        passDirection = data["passDirection"].AsInt;
        passDistance = data["passDistance"].AsInt;
        press = data["press"].AsInt;
        tempo = data["tempo"].AsInt;

        useCounterAttack = data["useCounterAttack"].AsBool;
        useForwardPassing = data["useForwardPassing"].AsBool;
        useLongGoalShot = data["useLongGoalShot"].AsBool;
        useLongTanc = data["useLongTanc"].AsBool;
        useShortCorner = data["useShortCorner"].AsBool;
        useOffsideTactic = data["useOffsideTactic"].AsBool;

        playerIdList = new List<int>();
        pointIdList = new List<int>();

        for (int i = 0; i < 11; i++)
        {
           playerIdList.Add(data["player" + i].AsInt);
           pointIdList.Add(data["pos" + i].AsInt);
        }
    }

    /// <summary>
    /// Replaces points with a fresh list in pointIdList order. Each id is used as an index into
    /// TacticsEditor.points, so that list must already be filled and cover every id used.
    /// </summary>
    public void SetupPoints() {
        points = new List<TacticalPoint>();
        foreach (int id in pointIdList) {
            points.Add(TacticsEditor.points[id]);
        }
    }

}
