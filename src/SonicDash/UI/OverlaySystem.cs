namespace SonicDash.UI
{
    /// <summary>
    /// Overlays show and hide on their own, over whatever else is showing.
    /// </summary>
    public class OverlaySystem : MonoSingleton<OverlaySystem>
    {
        public void ShowPage(OverlayPageIdentifier identifier)
        {
            OverlayPage page = GuiPage.Find<OverlayPage>(identifier.ToString());
            if (page != null)
            {
                page.Show(null);
            }
        }

        public void HidePage(OverlayPageIdentifier identifier)
        {
            OverlayPage page = GuiPage.Find<OverlayPage>(identifier.ToString());
            if (page != null)
            {
                page.Hide();
            }
        }
    }
}
