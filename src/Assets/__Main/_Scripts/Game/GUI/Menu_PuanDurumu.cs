/*
 * Shows the league standings and the fixture lists. Two grids split the table into a top part and
 * a lower part, and Standing_Click switches between two splits. One fixture tab lists every match
 * of a single week. The other lists ten-week windows of the user's own matches, and the back and
 * next buttons page through whichever tab is visible. OnShow resets both week cursors, picks the
 * split that contains the user's team and opens the all-fixture tab. Row callbacks mark the user's
 * team and style rows once they are added.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public class Menu_PuanDurumu : BaseGUIMenu
{
    public static Menu_PuanDurumu current;

    public BitControl btn_up;
    public BitControl btn_down;
    public Texture iconDown;
    public Texture iconFix;
    public Texture iconUp;
    public BitControl btn_allFixture;
    public BitControl btn_teamFixture;
    public GridController grid_standing1;
    public GridController grid_standing2;
    public GridController grid_allFixture;
    public GridController grid_teamFixture;
    /// <summary>
    /// Split that the next Standing_Click will build: 1 means top ten plus bottom three, 2 means
    /// top three plus position 11 to the end.
    /// </summary>
    int _showGrid;
    /// <summary>
    /// Week shown in the all-fixture tab, kept between 1 and LeagueManager.weekCount.
    /// </summary>
    int _week;
    /// <summary>
    /// First week of the ten-week window shown in the team-fixture tab.
    /// </summary>
    int _week2;
    #region Init
    protected override void OnAwake()
    {
        current = this;
        // Registers the static instance, then starts hidden until Menu shows it.
        Close();
    }

    protected override void OnStart()
    {
        grid_standing1.NewRowAdded = NewRowAdded;
        grid_standing2.NewRowAdded = NewRowAdded;
        grid_allFixture.NewRowAdded = NewRowAdded2;
        grid_teamFixture.NewRowAdded = NewRowAdded3;
        AddClick(btn_up, Standing_Click);
        AddClick(btn_down, Standing_Click);
        AddClick(GetControl("btn back"), BackWeek_Click);
        AddClick(GetControl("btn next"), NextWeek_Click);

        AddClick(btn_allFixture, Btn_AllFixtureClick);
        AddClick(btn_teamFixture, Btn_TeamFixtureClick);
    }

    protected override void OnShow()
    {
        DataMatchStats myStats = LeagueManager.GetTeamStats(User.team.id);
        _week = LeagueManager.week;
        _week2 = 1;
        // Standing_Click flips this value before building, so a team placed 1 to 10 gets the
        // top-ten view and a team placed 11 or lower gets the view from 11 to the end.
        _showGrid = myStats.num < 11 ? 1 : 2;
        Standing_Click(null, new MouseEventArgs());
        Btn_AllFixtureClick(null, new MouseEventArgs());
    }
    #endregion

    #region Standing_Click
    void Standing_Click(object sender, MouseEventArgs e)
    {
        if (_showGrid == 1)
        {
            _showGrid = 2;
            LoadStandign(grid_standing1, 1, 10);
            LoadStandign(grid_standing2, LeagueManager.teamCount - 2, LeagueManager.teamCount);
            // In the top-ten view the second grid holds the last three teams and sits lower, at y
            // 404.
            grid_standing2.control.Location = new Point(0, 404);
        }
        else if (_showGrid == 2)
        {
            _showGrid = 1;
            // In this view the first grid holds only the top three, so the second grid moves up to
            // y 124 and lists position 11 to the end.
            LoadStandign(grid_standing1, 1, 3);
            LoadStandign(grid_standing2, 11, LeagueManager.teamCount);
            grid_standing2.control.Location = new Point(0, 124);
        }
    }

    /// <summary>
    /// startNum and endNum are 1-based standings positions, both included. For example (1, 10)
    /// reads stats[0] to stats[9].
    /// </summary>
    void LoadStandign(GridController grid, int startNum, int endNum)
    {
        DataTable dt = new DataTable();

        for (int i = startNum - 1; i < endNum; i++)
        {
            DataMatchStats s = LeagueManager.stats[i];

            Dictionary<string, object> row = dt.NewRow();
            row["t_id"] = s.takim_id;
            row["num"] = s.num;
            row["logo"] = s.team.logo;
            row["ad"] = s.team.ad.ToUpper();
            row["o"] = s.o;
            row["g"] = s.g;
            row["b"] = s.b;
            row["m"] = s.m;
            row["a"] = s.a;
            row["y"] = s.y;
            // Positive values get a leading plus sign: 5 becomes "+5". Zero stays "0" and -3 stays
            // "-3".
            row["av"] = s.av > 0 ? "+" + s.av : s.av.ToString();
            row["p"] = s.p;

            // Picks the movement icon from s.up: down, up, or the fixed icon for any other value.
            if (s.up == PtsUp.down)
            {
                row["status"] = iconDown;
            }
            else if (s.up == PtsUp.up)
            {
                row["status"] = iconUp;
            }
            else
            {
                row["status"] = iconFix;
            }
        }

        grid.BindTable(dt);
    }

    void NewRowAdded(object sender, GridRow row)
    {
        #region User Line
        if ((int)row.items["t_id"] == User.team.id)
        {
            // The user's team is marked with a trailing asterisk and yellow row colour.
            row["ad"].Text = row["ad"].Text + " *";
            row.control.SetColor(Color.yellow);
        }
        #endregion

        #region Status & Cup
        // Movement arrows appear only after at least one game has been played and while the league
        // is still running.
        row["status"].Visible = Game.gameCount > 0 && !LeagueManager.isComplated;
        // Only some row layouts have a cup cell. Where one exists, it shows on first place once
        // the league is complete.
        if (row["cup"] != null)
        {
            row["cup"].Visible = row.intValue("num") == 1 && LeagueManager.isComplated;
        }
        #endregion
    }

    /// <summary>
    /// Row callback for the all-fixture grid. The user's match gets an asterisk on the user's side
    /// and a red row.
    /// </summary>
    void NewRowAdded2(object sender, GridRow row)
    {
        string t_id = User.team.id.ToString();
        if (row.items["t1_id"].ToString() == t_id)
        {
            row["ad1"].Text = row["ad1"].Text + " *";
            row.control.SetColor(Color.red);
        }
        else if (row.items["t2_id"].ToString() == t_id)
        {
            row["ad2"].Text = row["ad2"].Text + " *";
            row.control.SetColor(Color.red);
        }

        // A score text of exactly "-" turns the block cell white.
        if (row["skor"].Text == "-")
        {
            row["block"].Color = Color.white;
        }
    }

    /// <summary>
    /// Row callback for the team-fixture grid. Every row here is the user's match, so only the
    /// asterisk is added and the row colour stays unchanged.
    /// </summary>
    void NewRowAdded3(object sender, GridRow row)
    {
        string t_id = User.team.id.ToString();
        if (row.items["t1_id"].ToString() == t_id)
        {
            row["ad1"].Text = row["ad1"].Text + " *";
        }
        else if (row.items["t2_id"].ToString() == t_id)
        {
            row["ad2"].Text = row["ad2"].Text + " *";
        }

        if (row["skor"].Text == "-")
        {
            row["block"].Color = Color.white;
        }
    }
    #endregion

    #region All Fixture
    void LoadAllMatches(int week)
    {
        List<DataMatch> list = LeagueManager.GetWeekMatches(week);
        DataTable dt = new DataTable();
        foreach (DataMatch m in list)
        {
            Dictionary<string, object> row = dt.NewRow();
            row["t1_id"] = m.t1_id;
            row["t2_id"] = m.t2_id;

            row["ad1"] = m.team1.kisa_ad;
            row["ad2"] = m.team2.kisa_ad;
            row["logo1"] = m.team1.logo;
            row["logo2"] = m.team2.logo;
            row["skor"] = m.Score();
        }
        grid_allFixture.BindTable(dt);
        grid_allFixture.columnText = "WEEK " + week;
    }
    #endregion

    #region Team Fixture
    /// <summary>
    /// Keeps the user's matches whose week lies in startWeek to startWeek + 9. For example, a start
    /// of 10 gives weeks 10 to 19.
    /// </summary>
    void LoadTeamMatches(int startWeek)
    {
        List<DataMatch> stats = LeagueManager.GetTeamMatches(MatchFindType.all, User.team.id);
        DataTable dt = new DataTable();
        foreach (DataMatch m in stats)
        {
            if (m.hafta >= startWeek && m.hafta <= startWeek + 9)
            {
                Dictionary<string, object> row = dt.NewRow();
                row["t1_id"] = m.t1_id;
                row["t2_id"] = m.t2_id;

                row["ad1"] = m.team1.kisa_ad;
                row["ad2"] = m.team2.kisa_ad;
                row["logo1"] = m.team1.logo;
                row["logo2"] = m.team2.logo;
                row["skor"] = m.Score();
                row["hafta"] = "WEEK  " + m.hafta;
            }
        }
        grid_teamFixture.BindTable(dt);
        grid_teamFixture.columnText = User.team.ad.ToUpper();
    }
    #endregion

    #region Next & Back
    /// <summary>
    /// The visible grid decides which cursor moves. The tab buttons set that visibility.
    /// </summary>
    void BackWeek_Click(object sender, MouseEventArgs e)
    {
        if (grid_allFixture.control.Visible)
        {
            _week--;
            if (_week < 1)
            {
                _week = 1;
            }
            LoadAllMatches(_week);
        }
        else if (grid_teamFixture.control.Visible)
        {
            // Team-fixture pages step by 9 while showing 10 weeks, so neighbouring pages share one
            // week.
            _week2 -= 9;
            if (_week2 < 1)
            {
                _week2 = 1;
            }
            LoadTeamMatches(_week2);
        }
    }

    void NextWeek_Click(object sender, MouseEventArgs e)
    {
        if (grid_allFixture.control.Visible)
        {
            _week++;
            if (_week > LeagueManager.weekCount)
            {
                _week = LeagueManager.weekCount;
            }
            LoadAllMatches(_week);
        }
        else if (grid_teamFixture.control.Visible)
        {
            // The start is clamped at weekCount - 9 so the last page still covers ten weeks. With
            // 34 weeks the highest start is 25, which shows weeks 25 to 34.
            _week2 += 9;
            if (_week2 > LeagueManager.weekCount - 9)
            {
                _week2 = LeagueManager.weekCount - 9;
            }
            LoadTeamMatches(_week2);
        }
    }
    #endregion

    #region Fixture Tabs
    /// <summary>
    /// Highlights the active tab in purple and blacks out the other one, swaps which grid is
    /// visible, then reloads that grid at its stored week.
    /// </summary>
    void Btn_AllFixtureClick(object sender, MouseEventArgs e)
    {
        btn_allFixture.SetColor(Trans.MakeColor(133, 36, 144));
        btn_teamFixture.SetColor(Color.black);
        grid_allFixture.control.Visible = true;
        grid_teamFixture.control.Visible = false;
        LoadAllMatches(_week);
    }

    void Btn_TeamFixtureClick(object sender, MouseEventArgs e)
    {
        btn_allFixture.SetColor(Color.black);
        btn_teamFixture.SetColor(Trans.MakeColor(133, 36, 144));
        grid_allFixture.control.Visible = false;
        grid_teamFixture.control.Visible = true;
        LoadTeamMatches(_week2);
    }
    #endregion
}
