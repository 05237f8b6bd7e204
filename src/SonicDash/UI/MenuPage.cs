namespace SonicDash.UI
{
    public class MenuPage : GuiPage
    {
    }
}
