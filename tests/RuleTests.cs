/*
 * Checks the league, save and tactics rules through the static managers' public calls. The tests
 * cover the fixture, the standings order and its arrows, week play, a save and load round trip,
 * tactics loading and the random helpers. Each test sets up the shared static state it asserts on
 * itself, through User.SetupTeam, LeagueManager.StartNew or LeagueManager.StartOld, before it
 * reads anything back.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : GameTest
{
    /// <summary>
    /// Builds a match in the given week with home as t1 and away as t2; scores default to 0 and
    /// durum keeps its default.
    /// </summary>
    static DataMatch Match(int week, DataTeam home, DataTeam away, int skor1 = 0, int skor2 = 0)
    {
        return new DataMatch { hafta = week, t1_id = home.id, t2_id = away.id, skor1 = skor1, skor2 = skor2 };
    }

    [Fact]
    public void Fixture_EveryPairMeetsAtHomeAndAwayAndEachTeamPlaysOnceAWeek()
    {
        List<DataTeam> teams = DataManager.CreateTeams(1);
        LeagueManager.StartNew(DataManager.CreateOrg(1), teams);
        // With every team once a week and every ordered pair once, 22 weeks means 12 teams: 12
        // times 11 is 132 matches, at 6 a week.
        Assert.Equal(22, LeagueManager.weekCount);
        for (int week = 1; week <= 22; week++)
        {
            List<int> ids = LeagueManager.GetWeekMatches(week).SelectMany(m => new[] { m.t1_id, m.t2_id }).ToList();
            Assert.Equal(teams.Select(t => t.id).OrderBy(i => i), ids.OrderBy(i => i));
        }
        foreach (DataTeam a in teams)
        {
            foreach (DataTeam b in teams.Where(t => t != a))
            {
                // One match per ordered pair, so every two teams meet once with each of them as
                // t1.
                Assert.Single(LeagueManager.matches, m => m.t1_id == a.id && m.t2_id == b.id);
            }
        }
    }

    [Fact]
    public void Standings_SortByPointsThenDifferenceThenGoalsFor_WithArrows()
    {
        List<DataTeam> t = DataManager.CreateTeams(2).Take(6).ToList();
        DataTeam a = t[0], b = t[1], c = t[2], d = t[3], e = t[4], f = t[5];
        List<DataMatch> matches = new List<DataMatch>
        {
            Match(1, a, b, 3, 0), Match(1, c, d, 2, 1), Match(1, e, f, 1, 0),
            Match(2, b, a, 1, 0), Match(2, c, d, 4, 0), Match(2, f, e, 2, 0)
        };
        // Only week 1 gets durum 1, so the first table counts week 1 alone. It expects a, c and e
        // on 3 points, with c ahead of e on goals for (2 to 1) at an equal difference of +1; d is
        // ahead of f in the same way.
        matches.ForEach(m => m.durum = m.hafta == 1 ? 1 : 0);
        LeagueManager.StartOld(DataManager.CreateOrg(2), t, matches, 1);
        Assert.Equal(new[] { a, c, e, d, f, b }, LeagueManager.stats.Select(s => s.team));

        foreach (DataMatch m in LeagueManager.GetWeekMatches(2))
        {
            m.durum = 1;
        }
        LeagueManager.UpdateStats();
        // After week 2, c has 6 points; a (+2), f (+1), e (-1) and b (-2) have 3; d is last on 0.
        Assert.Equal(new[] { c, a, f, e, b, d }, LeagueManager.stats.Select(s => s.team));
        // Arrows follow the change of place: c goes 2 to 1 (up), a 1 to 2 (down), f 5 to 3 (up), e
        // 3 to 4 (down), b 6 to 5 (up), d 4 to 6 (down).
        Assert.Equal(new[] { PtsUp.up, PtsUp.down, PtsUp.up, PtsUp.down, PtsUp.up, PtsUp.down }, LeagueManager.stats.Select(s => s.up));

        // A second update with no new results moves no team, so every arrow must be fix.
        LeagueManager.UpdateStats();
        Assert.All(LeagueManager.stats, s => Assert.Equal(PtsUp.fix, s.up));
    }

    [Fact]
    public void PlayWeekMatches_PlaysOnlyThatWeekAndTheStrongerWinsMoreOften()
    {
        LeagueManager.StartNew(DataManager.CreateOrg(1), DataManager.CreateTeams(1));
        LeagueManager.PlayWeekMatches(3);
        Assert.All(LeagueManager.matches, m => Assert.Equal(m.hafta == 3 ? 1 : 0, m.durum));

        DataTeam strong = DataManager.CreateTeam(1), weak = DataManager.CreateTeam(12);
        // There are 100 week-1 matches with the weak team as t1; the check at 71 counts draws for
        // neither side.
        List<DataMatch> matches = Enumerable.Range(0, 100).Select(i => Match(1, weak, strong)).ToList();
        LeagueManager.StartOld(DataManager.CreateOrg(1), new List<DataTeam> { strong, weak }, matches, 0);
        LeagueManager.PlayWeekMatches(1);
        Assert.True(matches.Count(m => m.skor2 > m.skor1) > 2 * matches.Count(m => m.skor1 > m.skor2));
    }

    [Fact]
    public void GameData_SavesAndLoadsTheWeekScoresAndPlayerStats()
    {
        User.SetupTeam(DataManager.CreateTeam(5));
        TacticsEditor.LoadPlayerHandlers(User.players);
        Tactics.Load(5);
        LeagueManager.StartNew(DataManager.CreateOrg(1), DataManager.CreateTeams(1));
        LeagueManager.PlayWeekMatches(1);
        LeagueManager.IncWeek();
        // The goal is set after IncWeek, so the save must carry player stats as well as the scores
        // taken just below.
        User.players[9].data.stats.goal = 2;
        string scores = string.Join(",", LeagueManager.matches.Select(m => m.Score()));
        GameData.Save();
        // The saved text must hold no <team1> or <player> element.
        Assert.DoesNotContain("<team1>", File("game_1"));
        Assert.DoesNotContain("<player>", File("game_1"));

        // The week and the team are changed before loading, so the asserts show that the load
        // brought back week 1, team 5 and the two goals of the player with per.id 510.
        LeagueManager.SetWeek(5);
        User.SetupTeam(DataManager.CreateTeam(1));
        GameData.Load(DataFile.LoadClass<GameData>("game_1"));
        Assert.Equal(1, LeagueManager.GetWeek());
        Assert.Equal(scores, string.Join(",", LeagueManager.matches.Select(m => m.Score())));
        Assert.Equal(5, User.team.id);
        Assert.Equal(2, User.players.Find(p => p.data.per.id == 510).data.stats.goal);
    }

    [Fact]
    public void Tactics_LoadTakesTheSavedSquadThenTheDataThenTheFirstEleven()
    {
        User.SetupTeam(DataManager.CreateTeam(2));
        TacticsEditor.LoadPlayerHandlers(User.players);
        Tactics.Load(2);
        // For team 2 the first eleven players stand on the f442 points in order, and the twelfth
        // has no point.
        Assert.Equal(Formation.f442, Tactics.current.activeFormation);
        Assert.Equal(TacticsEditor.GetFormationPoints(Formation.f442), User.players.Take(11).Select(p => p.GetTacticalPoint()));
        Assert.Null(User.players[11].GetTacticalPoint());

        User.SetupTeam(DataManager.CreateTeam(1));
        TacticsEditor.LoadPlayerHandlers(User.players);
        Tactics.Load(1);
        Assert.Equal(Formation.f433, Tactics.current.activeFormation);
        Assert.Equal(9, User.players[11].GetTacticalPoint().id);
        Assert.Null(User.players[5].GetTacticalPoint());

        // the players keep their order: the one on the lowest point goes to the lowest point
        List<Player> order = User.GetAcePlayers().OrderBy(p => p.GetTacticalPoint().id).ToList();
        // The switch places the eleven on the f352 points in the order of their old point ids.
        Tactics.SelectFormation(Formation.f352, false);
        Assert.Equal(TacticsEditor.GetFormationPoints(Formation.f352), order.Select(p => p.GetTacticalPoint()));
        Tactics.Save();

        User.SetupTeam(DataManager.CreateTeam(1));
        TacticsEditor.LoadPlayerHandlers(User.players);
        Tactics.Load(1);
        // After Save, reloading team 1 brings back f352 and the same players in the same point
        // order.
        Assert.Equal(Formation.f352, Tactics.current.activeFormation);
        Assert.Equal(order.Select(p => p.data.per.id), User.GetAcePlayers().OrderBy(p => p.GetTacticalPoint().id).Select(p => p.data.per.id));
    }

    [Fact]
    public void Geom_RandomizeLeavesTheUpperBoundOutAndRangesFollowTheirWeights()
    {
        List<int> draws = Enumerable.Range(0, 300).Select(i => Geom.Randomize(0, 3)).ToList();
        // 300 draws must give 0, 1 and 2 and never 3.
        Assert.Equal(new[] { 0, 1, 2 }, draws.Distinct().OrderBy(i => i));

        // A zero weight is never picked, so {0, 5, 0} always yields index 1.
        Assert.All(Enumerable.Range(0, 50), i => Assert.Equal(1, Geom.SelectRandomRange(new List<int> { 0, 5, 0 })));
        int second = Enumerable.Range(0, 2000).Count(i => Geom.SelectRandomRange(new List<int> { 1, 3 }) == 1);
        // Weights 1 and 3 give index 1 about three times in four, 1500 of 2000, and the range
        // allows 200 either side.
        Assert.InRange(second, 1300, 1700);
    }
}
