/*
 * Acts as the shared frame for GUI menus. The single Menu instance, stored in current on awake,
 * holds the title bar, background and star icons. Static Show swaps the active menu, remembers the
 * previous one and applies the new menu's title and background.
 */
using UnityEngine;

using Bitverse.Unity.Gui;



public class Menu : BaseGUIMenu
{
    public static Menu current;
    private static BaseGUIMenu _lastMenu;
    private static BaseGUIMenu _activeMenu;

    public BitControl title_text;

    public Texture[] starsL;
    public Texture[] starsR;
    
    public static BaseGUIMenu lastMenu { get { return _lastMenu; } }
    
    public static BaseGUIMenu activeMenu { get { return _activeMenu; } }

    protected override void OnAwake()
    {
        current = this;
        Close();
    }



    /// <summary>
    /// Closes the old menu, hides Nav and shows the new menu from the fade's completion callback. A
    /// menu without its own bg falls back to the frame's bg.
    /// </summary>
    public static void Show(BaseGUIMenu menu)
    {
        if (_activeMenu != null)
        {
            _activeMenu.Close();
        }

        _lastMenu = _activeMenu;
        _activeMenu = menu;

        Nav.Hide();

        JQ.Fade(current.control, 0.25f, 1f, 1f, delegate(BitControl sender) {
            _activeMenu.Show();
        }); 

        SetTitle(menu.titleText);


        if (_activeMenu.bg == null)
        {
            current.window.bgImage = current.bg;
        } else {
            current.window.bgImage = _activeMenu.bg;
        }
    }

    /// <summary>
    /// The title is shown in upper case, and its parent is hidden when the text is empty or only
    /// whitespace.
    /// </summary>
    public static void SetTitle(string text)
    {
        current.title_text.Text = text.ToUpper();

        current.title_text.Parent.Visible = text.Trim().Length > 0;
    }

    /// <summary>
    /// starsId 1 uses starsL and any other value uses starsR, and each array needs six icons. The
    /// bands run up to 50, 60, 70, 80 and 90, then above 90, so rate 75 gives index 3.
    /// </summary>
    public static Texture GetStarIcon(int starsId, int rate) {

        Texture[] stars = starsId == 1 ? current.starsL : current.starsR;

        if (rate <= 50)
        {
            return stars[0];
        }

        if (rate <= 60)
        {
            return stars[1];
        }

        if (rate <= 70)
        {
            return stars[2];
        }

        if (rate <= 80)
        {
            return stars[3];
        }

        if (rate <= 90)
        {
            return stars[4];
        }

        return stars[5];
        
    }

}
