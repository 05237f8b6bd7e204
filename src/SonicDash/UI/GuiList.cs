using System;
using System.Collections.Generic;

namespace SonicDash.UI
{
    /// <summary>
    /// Every page is loaded from a scene of its own, named after its type and identifier.
    /// </summary>
    public static class GuiList
    {
        public static List<string> GetPageIdentifiersFromScenes(PageType type)
        {
            Type identifiers = type == PageType.Menu ? typeof(MenuPageIdentifier) : type == PageType.Dialog ? typeof(DialogPageIdentifier) : typeof(OverlayPageIdentifier);
            List<string> pages = new List<string>(Enum.GetNames(identifiers));
            pages.Remove("None");
            return pages;
        }

        public static string IdentifierToSceneName(string identifier, PageType type)
        {
            return type + "_" + identifier;
        }
    }
}
