/*
 * Entry screen for a new game: the user picks an organisation here. On the first show it builds
 * the club organisations and binds each one to a clickable group found by the org's short name.
 * Every show fades those groups in. A click stores the org and its teams, sorted by name, in mOrg
 * and mTeams, which Menu_TakimSec then reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_YeniOrg : BaseGUIMenu
{
    public static Menu_YeniOrg current;

    List<DataOrg> _orgs;
    [HideInInspector]
    public DataOrg mOrg;
    [HideInInspector]
    public List<DataTeam> mTeams;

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
        Nav.Show(this, NavButton.back, "back", "next");

        // Orgs are built and click handlers added only once, so repeated shows don't attach
        // duplicate handlers.
        if (_orgs == null)
        {
            _orgs = DataManager.CreateOrgs(TeamType.club);
            foreach (DataOrg o in _orgs)
            {
                // The control name is the short name lowercased with the dotless ı replaced by i.
                BitGroup g = GetControl(o.kisa_ad.ToLower().Replace("ı", "i")) as BitGroup;
                g.Data = o;
                g.bgImage = o.logo as Texture2D;
                AddClick(g, Org_Click);
            }
        }
        foreach (DataOrg o in _orgs)
        {
            BitControl g = GetControl(o.kisa_ad.ToLower().Replace("ı", "i"));
            JQ.Fade(g, 0f, 1, 0.4f);
        }
    }
    #endregion

    #region Navigation
    public override void OnBackClick()
    {
        Menu.Show(Menu_Ana.current);
    }

    public override void OnNextClick()
    {
    }
    #endregion

    void Org_Click(object sender, MouseEventArgs e)
    {
        mOrg = (sender as BitControl).Data as DataOrg;
        mTeams = DataManager.CreateTeams(mOrg.id);
        // Sorts the teams by name in ascending order. Menu_TakimSec puts the first ten of this
        // order in its first grid.
        mTeams.Sort((x, y) => x.ad.CompareTo(y.ad));
        Menu.Show(Menu_TakimSec.current);
    }
}
