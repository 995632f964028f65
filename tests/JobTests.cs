/*
 * Drives the game through GameTest's Run, which sends each command to Session and fails on any "no
 * control" line. Each test then checks three things: the printed screen, the game's static state
 * (LeagueManager, User, Tactics and the menus' current instances) and the save files in the test's
 * own folder. The screen asserts follow Print's format: two spaces of indent per level, then the
 * name, the quoted text, the image name in brackets and " @x,y". Cells pulls the quoted texts of
 * one column, so many asserts compare a whole column in screen order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bitverse.Unity.Gui;
using UnityEngine;
using Xunit;

// One test a job the game offers, run through the example's commands.
public class JobTests : GameTest
{
    [Fact]
    public void Start_ShowsTheMainMenuAndWritesDefaultSettings()
    {
        foreach (string button in new[] { "btn_yeni_lig", "btn_devam", "btn_hizli_mac", "btn_ayarlar" })
        {
            // Two spaces put each button one level below a top-level panel. " @" straight after
            // the name means Print found no text and no image on it.
            Assert.Contains("  " + button + " @", screen);
        }
        // The settings file exists right after start, before any settings command, with the low
        // graphics level.
        Assert.Contains("<graphicLevel>low</graphicLevel>", File("settings"));
    }

    [Fact]
    public void NewLeague_PicksALeagueAndATeamAndSaves()
    {
        Run("click btn_yeni_lig");
        Assert.Contains("  north @", screen);
        Assert.Contains("  south @", screen);
        Run("click north");
        string[] names = Cells("ad");
        // The team list must already be in culture-aware alphabetical order, since it is compared
        // with its own sorted copy.
        Assert.Equal(names.OrderBy(n => n, StringComparer.CurrentCulture), names);
        Assert.Equal(new[] { 10, 2 }, new[] { Menu_TakimSec.current.grid1.rows.Count, Menu_TakimSec.current.grid2.rows.Count });

        // Pressing start with no team picked stays on team selection and writes no game_1.
        Run("click start");
        Assert.Contains("title_text \"Select Your Team\"", screen);
        Assert.Contains("Menu_TakimSec @", screen);
        Assert.False(System.IO.File.Exists(Path.Combine(folder, "game_1")));

        // No control is named "Quillby Town"; a cell carries it as text. The cell has no click
        // handler, so Press walks up to its row group, whose handler reaches the grid.
        Run("click Quillby Town", "click start");
        Assert.Contains("Menu_Lig @", screen);
        Assert.Equal(1, LeagueManager.org.id);
        Assert.Contains("<team_id>3</team_id>", File("game_1"));
    }

    [Fact]
    public void LeagueScreen_SwitchesTabsMusicAndMenus()
    {
        NewLeague("south", "CD Pinarejo");
        Assert.Contains("title_text \"Southern League\"", screen);
        Assert.Contains("Menu_PuanDurumu @", screen);

        // This is the AudioSource that MenuScene adds to Menu_Lig's object and starts playing.
        AudioSource music = Menu_Lig.current.GetComponent<AudioSource>();
        Run("click btn_muzik");
        Assert.False(music.isPlaying);
        // Print adds opacity only when alpha is below 1 and adds no rgb here, so the muted icon is
        // white at 0.3 alpha.
        Assert.Contains("icon @0,0 opacity 0.3", screen);
        Run("click btn_muzik");
        Assert.True(music.isPlaying);

        Run("click btn_takim");
        Assert.Contains("Menu_Taktik @", screen);
        // Print skips invisible controls with all their children, so a hidden panel disappears
        // from the screen entirely.
        Assert.DoesNotContain("Menu_PuanDurumu @", screen);
        Run("click next week");
        Assert.Contains("Menu_HaftaMaclar @", screen);
        Run("click back", "click exit");
        Assert.Contains("Menu_Ana @", screen);
    }

    [Fact]
    public void Standings_MatchTheScoresAndPageTheFixtures()
    {
        NewLeague("north", "Wexmoor Athletic");
        PlayWeek();
        // One btn_up is needed only when the standings do not already show 13 rows; the next
        // btn_up below gives the five numbers asserted there.
        if (Cells("num").Length != 13)
        {
            Run("click btn_up");
        }
        string[] names = Cells("ad"), a = Cells("a"), y = Cells("y"), av = Cells("av"), p = Cells("p");
        Assert.Equal(13, names.Length);
        Assert.Contains("WEXMOOR ATHLETIC *", names);
        for (int i = 0; i < names.Length; i++)
        {
            // Upper-case names and StartsWith let the user's team, printed with " *", still match
            // its week 1 fixture.
            DataMatch m = LeagueManager.GetWeekMatches(1).Find(x => names[i].StartsWith(x.team1.ad.ToUpper()) || names[i].StartsWith(x.team2.ad.ToUpper()));
            bool home = names[i].StartsWith(m.team1.ad.ToUpper());
            int gf = home ? m.skor1 : m.skor2, ga = home ? m.skor2 : m.skor1;
            // Points are 3 for a win, 1 for a draw and 0 for a loss. A 2-0 row shows a, y, p as 2,
            // 0, 3.
            Assert.Equal(new[] { gf.ToString(), ga.ToString(), (gf > ga ? 3 : gf == ga ? 1 : 0).ToString() }, new[] { a[i], y[i], p[i] });
            // Positive differences get a "+": 2-0 gives "+2", 1-1 gives "0" and 1-3 gives "-2".
            Assert.Equal(gf > ga ? "+" + (gf - ga) : (gf - ga).ToString(), av[i]);
        }
        Run("click btn_up");
        Assert.Equal(new[] { "1", "2", "3", "11", "12" }, Cells("num"));

        Assert.Equal(LeagueManager.GetWeekMatches(1).Select(m => m.Score()), Cells("skor"));
        Run("click btn next");
        Assert.Contains("header \"WEEK 2\"", screen);
        // Week 2 is unplayed, so every score shows "-".
        Assert.All(Cells("skor"), s => Assert.Equal("-", s));

        Run("click btn_teamFixture");
        // The team fixture shows ten weeks at a time, printed with two spaces after WEEK; two
        // nexts move the first week from 1 to 13 and one back moves it to 4.
        Assert.Equal(Enumerable.Range(1, 10).Select(w => "WEEK  " + w), Cells("hafta"));
        Run("click btn next", "click btn next");
        Assert.Equal(Enumerable.Range(13, 10).Select(w => "WEEK  " + w), Cells("hafta"));
        Run("click btn back");
        Assert.Equal("WEEK  4", Cells("hafta")[0]);
    }

    [Fact]
    public void Tactics_SwitchFormationDragPlayersAndSave()
    {
        NewLeague("north", "Duncastle FC");
        Run("click btn_takim");
        Assert.Equal(Formation.f442, Tactics.current.activeFormation);
        Assert.Equal(11, Menu_Oyuncular.current.grid1.rows.Count);

        // The formation button is found by its text, and the change is saved to squad_12 at once.
        Run("click 4 - 3 - 3");
        Assert.Equal(Formation.f433, Tactics.current.activeFormation);
        Assert.Contains("<formation>f433</formation>", File("squad_12"));

        // number 7 from the left wing (point 13) onto the right wing (point 17, at 290,150 on the stage)
        Player left = TacticsEditor.points[13].handler.player, right = TacticsEditor.points[17].handler.player;
        // "7" matches the shirt number's text. The move raises MouseMove on every shown control
        // and marks hover by stage rectangle, and 300,185 lies inside point 17's area.
        Run("down 7", "move 300 185", "up 7");
        Assert.Same(left, TacticsEditor.points[17].handler.player);
        Assert.Same(right, TacticsEditor.points[13].handler.player);
        // After the drop the two players have swapped points, and the swap is already on disk.
        Assert.Contains("<playerId>" + left.data.per.id + "</playerId><pointId>17</pointId>", File("squad_12"));

        // the substitute onto the goalkeeper's point (190,450)
        Player sub = User.players[11], keeper = TacticsEditor.points[0].handler.player;
        // The substitute list's select control is dragged onto 190,450. The replaced keeper leaves
        // the pitch and becomes the list's only row, number 12.
        Run("click btn_list1", "down select", "move 190 450", "up select");
        Assert.Same(sub, TacticsEditor.points[0].handler.player);
        Assert.Null(keeper.GetTacticalPoint());
        Assert.Contains("<playerId>" + sub.data.per.id + "</playerId><pointId>0</pointId>", File("squad_12"));
        Assert.Equal(new[] { "12" }, Cells("num"));
    }

    [Fact]
    public void WeekMatches_PlayTheOtherMatchesAndSave()
    {
        NewLeague("north", "Brackfell Rovers");
        Run("click next week");
        Assert.Contains("title_text \"WEEK 1 MATCHES\"", screen);
        // Six unplayed fixtures show "vs", and the user's team appears exactly once, marked with "
        // *".
        Assert.Equal(Enumerable.Repeat("vs", 6), Cells("skor"));
        Assert.Single(Cells("ad1").Concat(Cells("ad2")), n => n == "Brackfell Rovers *");

        Run("click go match");
        DataMatch mine = LeagueManager.GetMatch(1, User.team.id);
        // Going to the match sets durum to 1 on every week 1 match, while the user's own match
        // stays 0 - 0. The other team becomes Rival.team.
        Assert.All(LeagueManager.GetWeekMatches(1), m => Assert.Equal(1, m.durum));
        Assert.Equal("0 - 0", mine.Score());
        Assert.Same(mine.team1 == User.team ? mine.team2 : mine.team1, Rival.team);
        // Only players standing on a tactical point have a match counted.
        Assert.All(User.players, pl => Assert.Equal(pl.GetTacticalPoint() != null ? 1 : 0, pl.data.stats.matchCount));
        Assert.Equal(1, LeagueManager.GetWeek());
        Assert.Contains("<week>1</week>", File("game_1"));
        Assert.Contains("Menu_MacBaslat @", screen);
    }

    [Fact]
    public void MatchIntro_DressesBothTeamsThenLoadsTheMatchScenes()
    {
        NewLeague("south", "Real Castavera");
        Run("click next week", "click go match");
        DataMatch m = Game.match;
        // When the hosts' first kit equals the visitors' second kit, the visitors wear kit 1.
        // Otherwise they wear kit 2.
        int away = m.team1.forma1 == m.team2.forma2 ? 1 : 2;
        // " wears" comes from the model's uniform material, which Print finds through
        // MenuScene.models.
        Assert.Contains("model1 @0,0 wears [uniforms/club_" + m.team1.id + "_1]", screen);
        Assert.Contains("model2 @0,0 wears [uniforms/club_" + m.team2.id + "_" + away + "]", screen);
        Assert.Contains("ad2 \"" + m.team2.ad + "\"", screen);
        Assert.Contains("logo1 [logos/club_" + m.team1.id + "]", screen);
        Assert.Contains("guc2 [" + Menu.GetStarIcon(1, m.team2.guc1).name + "]", screen);

        ModelPlayer player = Menu_MacBaslat.current.player1;
        // The intro animation runs at half speed, and key A raises it to 0.6.
        Assert.Equal(0.5f, player.mAnimation["start1"].speed);
        Run("key A");
        Assert.Equal(0.6f, player.mAnimation["start1"].speed);
        // With the default low graphics, key A loads stad2, saha and game in that order. Session
        // then rebuilds the menu.
        Assert.Contains("scene: stad2" + Environment.NewLine + "scene: saha" + Environment.NewLine + "scene: game", screen);
    }

    [Fact]
    public void WeekResults_ShowTheWeekThenTheNewStandings()
    {
        NewLeague("north", "Tolvern Albion");
        Run("click next week", "click go match", "show");
        Assert.Contains("title_text \"WEEK 1 RESULTS\"", screen);
        Assert.Equal(LeagueManager.GetWeekMatches(1).Select(m => m.Score("vs")), Cells("skor"));
        Assert.Equal(11, User.GetAcePlayers().Count);
        Run("click next");
        Assert.Contains("Menu_PuanDurumu @", screen);
        Assert.Matches("status \\[icon(Up|Down|Fix)\\]", screen);
    }

    [Fact]
    public void SeasonEnd_ShowsTheChampion()
    {
        NewLeague("south", "CF Villorana");
        // Eighteen PlayWeek calls play the whole southern season; each call clicks next week, go
        // match, show and next.
        for (int week = 0; week < 18; week++)
        {
            PlayWeek();
        }
        Assert.Contains("Menu_SezonSonu @", screen);
        Assert.Contains("org_ad \"Southern League Champion\"", screen);
        // stats[0] is the first row of the final table, and its name is shown upper-cased as the
        // champion.
        Assert.Contains("takim_ad \"" + LeagueManager.stats[0].team.ad.ToUpper() + "\"", screen);
        Assert.Contains("stars3 @", screen);
        // Key A does not leave the season end screen; only next does.
        Run("key A");
        Assert.Contains("Menu_SezonSonu @", screen);
        Run("click next");
        Assert.Contains("title_text \"Southern League - Complated\"", screen);
        Assert.Contains("cup @", screen);
    }

    [Fact]
    public void Continue_ListsTheSavesAndLoadsOne()
    {
        Run("click btn_devam");
        // With no save yet the load grid has no rows.
        Assert.Empty(Menu_YukleOrg.current.grid.rows);
        Run("click btn_new", "click north", "click Quillby Town", "click start", "click btn_takim", "click 3 - 5 - 2");
        PlayWeek();
        string scores = string.Join(",", LeagueManager.matches.Select(m => m.Score()));
        Run("click exit", "click btn_devam");
        Assert.Equal(new[] { "Week 1" }, Cells("hafta"));

        // Clearing the matches and players in memory forces the load to rebuild them from the save
        // files.
        LeagueManager.matches = null;
        User.players = null;
        Run("click QUILLBY TOWN");
        Assert.Contains("Menu_Lig @", screen);
        Assert.Equal(1, LeagueManager.GetWeek());
        // The loaded scores, formation and match counts must equal the ones played before the
        // exit.
        Assert.Equal(scores, string.Join(",", LeagueManager.matches.Select(m => m.Score())));
        Assert.Equal(Formation.f352, Tactics.current.activeFormation);
        Assert.All(User.GetAcePlayers(), pl => Assert.Equal(1, pl.data.stats.matchCount));
    }

    [Fact]
    public void QuickMatch_PagesPicksTwoTeamsAndPlays()
    {
        Run("click btn_hizli_mac");
        string[] first = Cells("ad");
        // The quick match list shows twenty names; three btn_n1 clicks end on the same twenty.
        Assert.Equal(20, first.Length);
        Run("click btn_n1", "click btn_n1", "click btn_n1");
        Assert.Equal(first, Cells("ad"));
        Run("click btn_b1");
        Assert.Equal(new[] { "Union Tarvedo", "Wexmoor Athletic" }, Cells("ad").Take(2));

        // One team is not enough: play leaves the screen and the game mode unchanged.
        Run("click Wexmoor Athletic", "click play");
        Assert.Contains("Menu_HizliMac @", screen);
        Assert.Equal(GameMode.none, Game.mode);

        // the visitors' away kit is red like the home kit of the hosts: they play in their home kit
        Run("click Brackfell Rovers", "click play");
        Assert.Contains("model2 @0,0 wears [uniforms/club_2_1]", screen);
        // The extra four seconds reach the game scene, after which the rebuilt menu opens on quick
        // match again.
        Run("show");
        Assert.Contains("scene: game", screen);
        Assert.Contains("Menu_HizliMac @", screen);
    }

    [Fact]
    public void Settings_ToggleSaveAndGoBack()
    {
        Run("click btn_ayarlar", "click btn_grafik", "click btn_kontrol");
        Assert.Contains("btn_grafik \"GRAPHICS: HIGH\"", screen);
        Assert.Contains("btn_kontrol \"CONTROL: AUTOMATIC\"", screen);
        Assert.Contains("<graphicLevel>high</graphicLevel>", File("settings"));
        // Back returns to whichever screen opened the settings: the main menu here, the league
        // screen below.
        Run("click back");
        Assert.Contains("Menu_Ana @", screen);

        NewLeague("north", "Glenshaw Harriers");
        Run("click btn_ayarlar", "click back");
        Assert.Contains("Menu_Lig @", screen);
        Run("click next week", "click go match", "show");
        // The newline after "stad" rules out stad2, so the high graphics level picks a different
        // stadium scene.
        Assert.Contains("scene: stad" + Environment.NewLine, screen);
    }

    [Fact]
    public void ZonesAndAreas_TellWhetherAPointIsInside()
    {
        // The zone covers x 10 to 110 and y 20 to 70. So x 5 falls left of it and y 75 falls below
        // it.
        LevelZone zone = new LevelZone(1, 1, new BitGroup { Location = new Point(10, 20), Size = new Size(100, 50) });
        Assert.True(zone.InZone(50, 40));
        Assert.False(zone.InZone(new Vector2(5, 40)));
        Assert.False(zone.InZone(new Vector2(50, 75)));

        // an L: the square's top right quarter is cut away
        StaticArea2d area = new StaticArea2d(new[] { new Vector2(0, 0), new Vector2(10, 0), new Vector2(10, 5), new Vector2(5, 5), new Vector2(5, 10), new Vector2(0, 10) });
        Assert.True(area.InArea(new Vector2(2, 8)));
        Assert.False(area.InArea(new Vector2(8, 8)));

        // Rotating 90 degrees about (10,10) takes corner (0,0), which is (-10,-10) from the
        // centre, to (10,-10) from it, which is (20,0).
        area.Rotate(90, new Vector2(10, 10));
        Assert.Equal(20, area.GetPoint(0).x, 3);
        Assert.Equal(0, area.GetPoint(0).y, 3);
        // The rotated L now holds (18,2) and no longer holds (2,8).
        Assert.True(area.InArea(new Vector2(18, 2)));
        Assert.False(area.InArea(new Vector2(2, 8)));
    }
}
