/*
 * Plays the pre-match intro and then loads the match. Game.match must already be set by the
 * fixture list or the quick-match picker. On show it hides the nav bar and stops the league music.
 * It fills in both teams' logos, names and star icons, chooses kits, and loads a randomly picked
 * player model for each team with a start animation followed by idle. Four seconds later
 * DoStartGame resets Game and adds the stadium, pitch and game scenes additively.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Bitverse.Unity.Gui;

public class Menu_MacBaslat : BaseGUIMenu
{
    public static Menu_MacBaslat current;
    public BitModelViewer model1, model2;
    public ModelPlayer player1, player2;

    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
    }

    protected override void OnShow()
    {
        Nav.Hide();
        Menu_Lig.current.GetComponent<AudioSource>().Stop();

        // Takimlari tanitma.
        control.FindControl("logo1").Image = Game.match.team1.logo;
        control.FindControl("ad1").Text = Game.match.team1.ad;
        control.FindControl("logo2").Image = Game.match.team2.logo;
        control.FindControl("ad2").Text = Game.match.team2.ad;
        // GetStarIcon gets 2 for team1 and 1 for team2 as its first argument, each with the team's
        // guc1.
        control.FindControl("guc1").Image = Menu.GetStarIcon(2, Game.match.team1.guc1);
        control.FindControl("guc2").Image = Menu.GetStarIcon(1, Game.match.team2.guc1);

        // Maci gosterme.
        JQ.Fade(control.FindControl("match"), 0, 1, 0.5f);

        // Takim forma ve Oyuncular hazirlaniyor.
        SelectUniforms();
        SelectPlayer(player1, Game.match.team1);
        SelectPlayer(player2, Game.match.team2);
        player1.Play("start1", 0.5f);
        player1.PlayQueued("idle1", 1f);
        player2.Play("start2", 0.5f);
        player2.PlayQueued("idle2", 1f);

        // Invoke finds the method by its name string, so renaming DoStartGame breaks the delayed
        // start without a compile error.
        Invoke("DoStartGame", 4f);
    }

    /// <summary>
    /// Pressing A replays the intro animations and the match fade whenever this component is
    /// updating.
    /// </summary>
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.A))
        {
            player1.Play("start1", 0.6f);
            player1.PlayQueued("idle1", 1f);
            player2.Play("start2", 0.6f);
            player2.PlayQueued("idle2", 1f);
            JQ.Fade(control.FindControl("match"), 0, 1, 0.5f);
        }
    }

    void SelectUniforms()
    {
        DataTeam team1 = Game.match.team1;
        DataTeam team2 = Game.match.team2;
        // Team1 is given uniform 1 and team2 uniform 2. When team1.forma1 equals team2.forma2,
        // both are set to 1.
        team1.activeUniform = 1;
        team2.activeUniform = 2;
        if(team1.forma1 == team2.forma2)
        {
            team1.activeUniform = 1;
            team2.activeUniform = 1;
        }
    }

    void SelectPlayer(ModelPlayer model, DataTeam team)
    {
        List<Player> players = DataManager.CreatePlayers(team.id);
        // The list from CreatePlayers must be long enough for any index that Geom.Randomize(1, 11)
        // can return.
        model.Load(players[Geom.Randomize(1, 11)], team);
    }

    void DoStartGame()
    {
        Game.Reset();
        // Weather is forced to clear, so the snow test on the next scene load always picks "saha".
        Game.havaDurum = Weather.clear;
        // All three scenes load additively, so the currently loaded scene stays. The stadium is
        // "stad" on high graphics and "stad2" otherwise.
        SceneManager.LoadScene(Settings.current.graphicLevel == GraphicLevel.high ? "stad" : "stad2", LoadSceneMode.Additive);
        SceneManager.LoadScene(Game.havaDurum == Weather.snow ? "saha2" : "saha", LoadSceneMode.Additive);
        SceneManager.LoadScene("game", LoadSceneMode.Additive);
    }
}
