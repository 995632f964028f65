/*
 * Acts as the league hub between weeks. Two tab buttons, standings and tactics, carry their
 * submenus in Data. Btn_Click shows the chosen submenu, closes the previous one and slides the
 * buttons. Closing the hub closes both submenus. On show, a completed league redirects to the
 * season-end screen unless the user just came from it or from settings. Next opens either the
 * season end or the coming week's fixtures. A music button toggles the AudioSource on this object,
 * which Menu_MacBaslat also stops when a match begins.
 */
using Bitverse.Unity.Gui;

public class Menu_Lig : BaseGUIMenu
{
    public static Menu_Lig current;
    public BitControl btn_ayarlar;
    public BitControl btn_muzik;
    public BitControl btn_puanDurumu;
    public BitControl btn_takim;

    /// <summary>
    /// The active tab button; it is null until the first Btn_Click, which OnShow always triggers.
    /// </summary>
    BitControl _lastBtn;
    /// <summary>
    /// Tracks whether the AudioSource should be playing; it starts true and is flipped by
    /// Btn_MuzikClick.
    /// </summary>
    bool _music = true;

    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
        // Each tab's Data is the submenu that Btn_Click casts to BaseGUIMenu and opens, so both
        // must be set before any click.
        btn_puanDurumu.Data = Menu_PuanDurumu.current;
        btn_takim.Data = Menu_Taktik.current;

        AddClick(btn_muzik,         Btn_MuzikClick);
        AddClick(btn_ayarlar,       Btn_AyarlarClick);
        AddClick(btn_puanDurumu,    Btn_Click);
        AddClick(btn_takim,         Btn_Click);
    }

    protected override void OnShow()
    {
        // The lastMenu checks stop an endless bounce: without them, returning from Menu_SezonSonu
        // or Menu_Ayarlar to a completed league would reopen the season-end screen at once.
        if (LeagueManager.isComplated && Menu.lastMenu != Menu_SezonSonu.current && Menu.lastMenu != Menu_Ayarlar.current)
        {
            Menu.Show(Menu_SezonSonu.current);
            return;
        }

        if (LeagueManager.isComplated)
        {
            Nav.Show(this, NavButton.backNext, "exit", "next");
            Nav.SetTitle(LeagueManager.org.ad + " - Complated", LeagueManager.org.flag);
        }
        else
        {
            Nav.Show(this, NavButton.backNext, "exit", "next week");
            Nav.SetTitle(LeagueManager.org.ad, LeagueManager.org.flag);
        }
        // On every show the standings tab is activated, as if its button had been clicked.
        Btn_Click(btn_puanDurumu, default(MouseEventArgs));
    }

    protected override void OnClose()
    {
        // The submenus are shown and closed separately from this menu, so they must be closed here
        // or they stay open.
        Menu_PuanDurumu.current.Close();
        Menu_Taktik.current.Close();
    }

    public override void OnBackClick()
    {
        Menu.Show(Menu_Ana.current);
    }

    public override void OnNextClick()
    {
        if (LeagueManager.isComplated)
        {
            Menu.Show(Menu_SezonSonu.current);
        }
        else
        {
            Menu.Show(Menu_HaftaMaclar.current);
        }
    }

    void Btn_Click(object sender, MouseEventArgs e)
    {
        BitControl ct = sender as BitControl;

        // Switching tabs greys the old button, closes its submenu and moves it from y -45 to -75.
        // Clicking the active tab skips this step and only shows its menu again.
        if (_lastBtn != null && ct != _lastBtn)
        {
            _lastBtn.SetColor(Trans.MakeColor(150, 150, 150));
            (_lastBtn.Data as BaseGUIMenu).Close();
            JQ.Move(_lastBtn, new UnityEngine.Vector2(_lastBtn.Location.X, -45), new UnityEngine.Vector2(_lastBtn.Location.X, -75), 100);
        }
        
        _lastBtn = ct;
        _lastBtn.SetColor(UnityEngine.Color.white);
        (_lastBtn.Data as BaseGUIMenu).Show();
        JQ.Move(_lastBtn, new UnityEngine.Vector2(_lastBtn.Location.X, -75), new UnityEngine.Vector2(_lastBtn.Location.X, -45), 100);
    }

    void Btn_AyarlarClick(object sender, MouseEventArgs e)
    {
        Menu.Show(Menu_Ayarlar.current);
    }

    void Btn_MuzikClick(object sender, MouseEventArgs e)
    {
        // The icon's opacity mirrors the music state: 1 while playing, 0.3 while stopped.
        BitControl icon = btn_muzik.FindControl("icon");

        _music = !_music;

        if (_music)
        {
            JQ.SetOpacity(icon, 1);
            GetComponent<UnityEngine.AudioSource>().Play();
        }
        else
        {
            JQ.SetOpacity(icon, 0.3f);
            GetComponent<UnityEngine.AudioSource>().Stop();
        }
    }
}
