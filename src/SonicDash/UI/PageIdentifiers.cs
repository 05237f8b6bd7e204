namespace SonicDash.UI
{
    /// <summary>
    /// The kinds of page, each with its own system and identifiers.
    /// </summary>
    public enum PageType
    {
        Menu,
        Dialog,
        Overlay
    }

    /// <summary>
    /// Each name but None is the identifier of a menu page.
    /// </summary>
    public enum MenuPageIdentifier
    {
        None,
        splash,
        settings,
        pause
    }

    public enum DialogPageIdentifier
    {
        None,
        general_information,
        revive,
        friend_info,
        event_quit_confirmation
    }

    public enum OverlayPageIdentifier
    {
        None,
        rings_banked
    }

    public enum OverlayScreen
    {
        None,
        CompleteScreen
    }
}
