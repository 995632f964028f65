/*
 * Keeps the current formation and puts each of User.players on a pitch point or the bench. Load
 * restores a saved squad, falling back to tactics data and then to 4-4-2, and Save writes the
 * players on the pitch. Both need TacticsEditor.points and each player's tacticsHandler, so
 * TacticsEditor must wake and LoadPlayerHandlers run first.
 */
using System;
using System.Collections.Generic;

public class Tactics
{
    public static Tactics current;

    public Formation activeFormation;

    // the saved squad, else the tactics data, else the first eleven on 4-4-2; the others on the bench
    public static void Load(int teamId)
    {
        current = new Tactics();
        List<TacticalPoint> points = new List<TacticalPoint>();
        List<int> playerIds = new List<int>();

        // Any exception here, a missing file or a point id outside TacticsEditor.points, drops to
        // the fallbacks.
        try
        {
            FormationData data = DataFile.LoadClass<FormationData>("squad_" + teamId);
            current.activeFormation = data.formation;
            foreach (SquadData s in data.squad)
            {
                points.Add(TacticsEditor.points[s.pointId]);
                playerIds.Add(s.playerId);
            }
        }
        catch
        {
            DataTactics tactics = DataManager.CreateTactics(teamId);
            if (tactics != null)
            {
                tactics.SetupPoints();
                points = tactics.points;
                playerIds = tactics.playerIdList;
                current.activeFormation = FindFormation(tactics.pointIdList);
            }
            else
            {
                current.activeFormation = Formation.f442;
                points = TacticsEditor.GetFormationPoints(Formation.f442);
                // Takes the first eleven players in list order, so it needs at least eleven.
                for (int i = 0; i < points.Count; i++)
                {
                    playerIds.Add(User.players[i].data.per.id);
                }
            }
        }

        foreach (Player p in User.players)
        {
            // An id not in playerIds benches the player with a null point; the others go to the
            // point at the same index.
            int i = playerIds.IndexOf(p.data.per.id);
            p.tacticsHandler.FocusPoint(i < 0 ? null : points[i], false);
        }
    }

    public static void Save()
    {
        List<SquadData> squad = new List<SquadData>();
        // Only players with a point are saved; Load benches anyone absent from the file.
        foreach (Player p in User.GetAcePlayers())
        {
            SquadData s = new SquadData();
            s.pointId = p.GetTacticalPoint().id;
            s.playerId = p.data.per.id;
            squad.Add(s);
        }

        FormationData data = new FormationData();
        data.formation = current.activeFormation;
        data.squad = squad.ToArray();
        DataFile.SaveClass<FormationData>("squad_" + User.team.id, data);
    }

    // the players on the pitch, in the order of their points, go to the formation's points in order
    public static void SelectFormation(Formation formation, bool anim = true)
    {
        current.activeFormation = formation;
        List<Player> players = User.GetAcePlayers();
        // Both lists ascend by point id, so relative order holds: from f442 to f433 the player on
        // id 7 (ml) moves to id 8 (mc1) and the keeper stays on 0.
        players.Sort(delegate(Player x, Player y) { return x.GetTacticalPoint().id.CompareTo(y.GetTacticalPoint().id); });
        List<TacticalPoint> points = TacticsEditor.GetFormationPoints(formation);
        for (int i = 0; i < players.Count; i++)
        {
            players[i].tacticsHandler.FocusPoint(points[i], anim);
        }
    }

    static Formation FindFormation(List<int> pointIds)
    {
        // Formations are tried in enum order and the first whose eleven ids are all present wins;
        // none gives f442.
        foreach (Formation f in Enum.GetValues(typeof(Formation)))
        {
            if (TacticsEditor.GetFormationPoints(f).TrueForAll(p => pointIds.Contains(p.id)))
            {
                return f;
            }
        }
        return Formation.f442;
    }
}
