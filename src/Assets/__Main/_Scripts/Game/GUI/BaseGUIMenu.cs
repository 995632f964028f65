/*
 * Base for each menu screen: Unity's Awake and Start go to overridable hooks, Show and Close
 * toggle the menu's control and call their hooks, and controls inside it are found by name for
 * click wiring.
 */
using Bitverse.Unity.Gui;
using UnityEngine;

public delegate void NotifyEvent();

public class BaseGUIMenu : MonoBehaviour
{
    public BitControl control;
    public BitWindow window;
    public Texture2D bg;
    public string titleText = "";
    public string infoText = "";

    private bool _isFirstShow;

    // true once the menu has been shown, until ResetFirstShow
    public bool isFirstShow
    {
        get { return _isFirstShow; }
    }

    void Awake()
    {
        OnAwake();
    }

    void Start()
    {
        OnStart();
    }

    #region Overrides
    protected virtual void OnAwake()
    {
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnClose()
    {
    }

    public virtual void OnBackClick()
    {
    }

    public virtual void OnNextClick()
    {
    }
    #endregion

    public void Show()
    {
        control.Visible = true;
        OnShow();
        // Set after OnShow, so inside OnShow isFirstShow still reads false on the first show and
        // after ResetFirstShow.
        _isFirstShow = true;
    }

    public void Close()
    {
        control.Visible = false;
        OnClose();
    }

    public void ResetFirstShow()
    {
        _isFirstShow = false;
    }

    public void AddClick(BitControl c, MouseEventHandler handler)
    {
        c.MouseClick += handler;
    }

    public void AddClick(string name, MouseEventHandler handler)
    {
        AddClick(GetControl(name), handler);
    }

    public BitControl GetControl(string name)
    {
        // Searches under this menu's control, so control must be set before any lookup.
        return control.FindControl(name);
    }
}
