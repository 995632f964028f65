/*
 * Runs the main menu and decides which screen appears first when this scene starts. OnAwake
 * registers the instance in current, hides it and runs Game.Initialize only if Game is not yet
 * initialized. OnStart wires the four buttons, then reads Game.mode, which is left behind by the
 * last match: none shows this menu, league reloads the user's tactics and shows the week results,
 * and quickMatch shows the quick-match picker. The mode is then reset to none. OnShow hides the
 * nav bar, fades the menu in and animates the buttons.
 */
using System.Xml.Serialization;
using UnityEngine;
using Bitverse.Unity.Gui;
using Bitverse;

public class Menu_Ana : BaseGUIMenu
{
    public static Menu_Ana current;
    public BitControl logo;
    public BitControl btn_yeni_lig;
    public BitControl btn_devam;
    public BitControl btn_hizli_mac;
    public BitControl btn_ayarlar;

    protected override void OnAwake()
    {
        current = this;
        // Starts hidden; OnStart decides whether this menu or another one is shown.
        Close();

        // Skipped when Game already reports it is initialized, so Initialize and the isTesting
        // assignment run at most once while that flag stays set.
        if(Game.isInitialized == false)
        {
            Game.Initialize();
            Game.isTesting = Game.isPC;
        }
    }

    protected override void OnStart()
    {
        Ads.Init();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AddClick(btn_yeni_lig,  Btn_yeni_lig_MouseClick);
        AddClick(btn_devam,     Btn_devam_MouseClick);
        AddClick(btn_hizli_mac, Btn_hizli_mac_MouseClick);
        AddClick(btn_ayarlar,   Btn_ayarlar_MouseClick);

        // The league branch restores the user's player handlers and active formation before the
        // results screen is shown.
        if(Game.mode == GameMode.league)
        {
            TacticsEditor.LoadPlayerHandlers(User.players);
            Tactics.SelectFormation(Tactics.current.activeFormation, false);
        }

        // Game.mode records how the previous match was launched, so the player is sent back to the
        // screen that started it.
        if(Game.mode == GameMode.none)
        {
            Menu.Show(this);
        }
        else if(Game.mode == GameMode.league)
        {
            Menu.Show(Menu_HaftaSonuc.current);
        }
        else if(Game.mode == GameMode.quickMatch)
        {
            Menu.Show(Menu_HizliMac.current);
        }

        // Reset so that a later start, without a new match, falls into the none branch and shows
        // the main menu.
        Game.mode = GameMode.none;
        Debug.Log(Application.persistentDataPath);
    }

    protected override void OnShow()
    {
        Nav.Hide();
        JQ.Fade(control, 0.5f, 1f, 0.5f);

        // Each button is animated between the two given points over 100, which gives the opening
        // slide-in.
        JQ.Move(btn_yeni_lig,   new Vector2(353, 165), new Vector2(285, 100), 100);
        JQ.Move(btn_devam,      new Vector2(347, 296), new Vector2(280, 350), 100);
        JQ.Move(btn_hizli_mac,  new Vector2(554, 186), new Vector2(600, 105), 100);
        JQ.Move(btn_ayarlar,    new Vector2(549, 279), new Vector2(620, 315), 100);
    }

    public override void OnBackClick()
    {

    }

    public override void OnNextClick()
    {

    }

    void Btn_yeni_lig_MouseClick(object sender, MouseEventArgs e)
    {
        Menu.Show(Menu_YeniOrg.current);
    }

    void Btn_devam_MouseClick(object sender, MouseEventArgs e)
    {
        Menu.Show(Menu_YukleOrg.current);
    }

    void Btn_hizli_mac_MouseClick(object sender, MouseEventArgs e)
    {
        Menu.Show(Menu_HizliMac.current);
    }

    void Btn_ayarlar_MouseClick(object sender, MouseEventArgs e)
    {
        Menu.Show(Menu_Ayarlar.current);
    }
}
