/*
 * Settings menu with two toggle buttons, graphics level and control type; each click flips its
 * setting, saves, and rewrites the button labels, and back returns to the last menu.
 */
using Bitverse.Unity.Gui;

public class Menu_Ayarlar : BaseGUIMenu
{
    public static Menu_Ayarlar current;
    public BitControl btn_grafik;
    public BitControl btn_kontrol;

    #region Init
    protected override void OnAwake()
    {
        current = this;
        // Hidden until shown; control must already be set here.
        Close();
    }

    protected override void OnStart()
    {
        AddClick(btn_grafik, Btn_GrafikClick);
        AddClick(btn_kontrol, Btn_KontrolClick);
    }

    protected override void OnShow()
    {
        Nav.Show(this, NavButton.back, "back", "next");
        LoadSettings();
    }
    #endregion

    #region Navigation
    public override void OnBackClick()
    {
        Menu.Show(Menu.lastMenu);
    }
    #endregion

    void LoadSettings()
    {
        // Labels read like "GRAPHICS: LOW".
        btn_grafik.Text = "GRAPHICS: " + Settings.current.graphicLevel.ToString().ToUpper();
        btn_kontrol.Text = "CONTROL: " + Settings.control.ToString().ToUpper();
    }

    void Btn_GrafikClick(object sender, MouseEventArgs e)
    {
        Settings.current.graphicLevel = Settings.current.graphicLevel == GraphicLevel.low ? GraphicLevel.high : GraphicLevel.low;
        Settings.Save();
        LoadSettings();
    }

    void Btn_KontrolClick(object sender, MouseEventArgs e)
    {
        // Flips between the two control types based on isUserControl.
        Settings.control = Settings.isUserControl ? ControlType.automatic : ControlType.user;
        Settings.Save();
        LoadSettings();
    }
}
