/*
 * Season-end screen that names the league and its champion and plays a star and glare animation.
 * The champion is the team in stats[0]. OnShow hides three stars and three glares, then brings
 * them in on staggered timers. Each glare loops through grow and shrink stages until the menu is
 * no longer visible. The next button moves on to the league menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_SezonSonu : BaseGUIMenu
{
    public static Menu_SezonSonu current;

    public List<BitControl> stars;
    public List<BitControl> glares;

    #region Init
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
        // Only the next button is enabled, so OnBackClick is left empty.
        Nav.Show(this, NavButton.next, "back", "next");

        DataOrg org = LeagueManager.org;
        DataTeam team = LeagueManager.stats[0].team;
        control.FindControl("org_ad").Text = org.ad + " Champion";
        control.FindControl("org_logo").Image = org.logo;
        control.FindControl("org_flag").Image = org.flag;
        control.FindControl("takim_ad").Text = team.ad.ToUpper();
        control.FindControl("takim_logo").Image = team.logo;

        #region STARS
        JQ.Hide(stars[0]);
        JQ.Hide(stars[1]);
        JQ.Hide(stars[2]);
        // Stars pop in at 0.5, 0.75 and 1 seconds, and glares follow at 1, 1.5 and 2 seconds.
        JQ.Trigger(0.5f, Do_ScaleStar, stars[0]);
        JQ.Trigger(0.75f, Do_ScaleStar, stars[1]);
        JQ.Trigger(1f, Do_ScaleStar, stars[2]);
        #endregion

        #region GLARES
        JQ.Hide(glares[0]);
        JQ.Hide(glares[1]);
        JQ.Hide(glares[2]);
        JQ.Trigger(1f, Do_ScaleGlare, glares[0]);
        JQ.Trigger(1.5f, Do_ScaleGlare, glares[1]);
        JQ.Trigger(2f, Do_ScaleGlare, glares[2]);
        #endregion

    }
    #endregion

    #region Navigation
    public override void OnBackClick()
    {
    }

    public override void OnNextClick()
    {
        Menu.Show(Menu_Lig.current);
    }
    #endregion

    private void Update()
    {
        // Releasing A reruns OnShow, which replays the whole intro.
        if (Input.GetKeyUp(KeyCode.A))
        {
            OnShow();
        }
    }

    void Do_ScaleStar(BitControl c)
    {
        JQ.Show(c);
        // Shows the star and grows it from a tiny size. When that finishes, Do_ScaleStar2 settles
        // it to scale 1.
        JQ.Scale(c, 0.01f, 2.25f, 2f, Do_ScaleStar2);
    }

    void Do_ScaleStar2(BitControl c)
    {
        JQ.Scale(c, 1, 1.5f, null);
    }

    void Do_ScaleGlare(BitControl c)
    {
        JQ.Rotate(c, 100, 50f);
        JQ.Fade(c, 0f, 1f, 1f);
        // Spins, fades in and grows the glare, then hands off to Do_ScaleGlare2 for the shrink
        // stage.
        JQ.Scale(c, 0.1f, 1.75f, 1, Do_ScaleGlare2);
    }

    void Do_ScaleGlare2(BitControl c)
    {
        // The loop ends here once the menu is hidden, so no further glare timers are queued.
        if (!control.Visible) return;

        JQ.Fade(c, 0f, 0.5f);
        JQ.Scale(c, 0.1f, 0.5f);
        // Geom.Randomize(200, 600) is multiplied by 0.02, so a value of 200 restarts the glare
        // after 4 seconds and 600 after 12.
        JQ.Trigger(Geom.Randomize(200, 600) * 0.02f, Do_ScaleGlare, c);
    }
}
