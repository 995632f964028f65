/*
 * Shared navigation bar with a title and back and next buttons. Show points the buttons at the
 * given menu's OnBackClick and OnNextClick overrides, enables them according to NavButton and sets
 * their labels. SetTitle sizes the title to its text and hides the title area when the text is
 * blank. All static calls go through the single current instance set in OnAwake.
 */
using System;
using Bitverse.Unity.Gui;
using UnityEngine;

public class Nav : BaseGUIMenu
{
    public static Nav current;

    public BitControl title_icon;
    public BitControl title_text;
    public BitControl btn_back;
    public BitControl btn_next;

    NotifyEvent _backCallBack;
    NotifyEvent _nextCallBack;

    protected override void OnAwake()
    {
        current = this;
        Close();

        AddClick(btn_back, Btn_back_Click);
        AddClick(btn_next, Btn_next_Click);
    }

    void Btn_back_Click(object sender, MouseEventArgs e)
    {
        if (_backCallBack != null)
        {
            _backCallBack();
        }
    }

    void Btn_next_Click(object sender, MouseEventArgs e)
    {
        if (_nextCallBack != null)
        {
            _nextCallBack();
        }
    }

    public static void Hide()
    {
        current.Close();
    }

    public static void Show(BaseGUIMenu menu, NavButton btn, string backBtnName = "back", string nextBtnName = "next")
    {
        current.Show();
        current._backCallBack = menu.OnBackClick;
        current._nextCallBack = menu.OnNextClick;
        // back enables only the back button, next only the next button, and backNext both.
        current.btn_back.Enabled = btn == NavButton.back || btn == NavButton.backNext;
        current.btn_next.Enabled = btn == NavButton.next || btn == NavButton.backNext;
        current.btn_back.FindControl("text").Text = backBtnName.ToUpper();
        current.btn_next.FindControl("text").Text = nextBtnName.ToUpper();
        SetTitle(menu.infoText);
    }

    public static void SetTitle(string text, Texture icon = null)
    {
        // The icon defaults to null, so a call without one clears the previous icon.
        current.title_icon.Image = icon;
        current.title_text.Text = text;
        // Width grows with the text at 50 plus 11 per character: "Select Your Team" (16
        // characters) gives 226.
        current.title_text.Size = new Size(50 + text.Length * 11, current.title_text.Size.Height);
        // Whitespace-only text hides the whole title area.
        current.title_text.Parent.Visible = (text.Trim().Length > 0);
        BilinkTitle();
    }

    public static void BilinkTitle()
    {
        JQ.Fade(current.title_text, 0f, 1f, 0.75f);
    }
}
