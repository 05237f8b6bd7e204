// Description: Used to compile all of the UI pages into a single scene for the runtime application to easily call upon

namespace SonicDash.UI
{
	using System.Collections;
	using System.Collections.Generic;
	using SonicDash.Utils;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;
	
	/// <summary>
	/// Other code should wait until Loaded is true before showing pages.
	/// </summary>
	public class GuiLoader : MonoBehaviour
	{
		/// <summary>
		/// get or set whether the system has fully loaded or not
		/// </summary>
		public bool Loaded { get; private set; }
	
		/// <summary>
		/// level design handling that parents all 2D game objects under the appropriate GUI canvases
		/// </summary>
		public static void ReparentGuiPages()
		{
			// Only active page objects are found; inactive pages stay under their loaded scene's
			// root.
			MenuPage[] menus = FindObjectsOfType<MenuPage>();
			// If no object carries this tag, menuParent is null and the loop throws once any menu
			// exists.
			GameObject menuParent = GameObject.FindWithTag("Menu Root");
			for (int i = 0; i < menus.Length; i++) {
				menus[i].transform.SetParent(menuParent.transform);
			}
	
			DialogPage[] dialogs = FindObjectsOfType<DialogPage>();
			GameObject dialogParent = GameObject.FindWithTag("Dialog Root");
			for (int i = 0; i < dialogs.Length; i++) {
				dialogs[i].transform.SetParent(dialogParent.transform);
			}
	
			OverlayPage[] overlays = FindObjectsOfType<OverlayPage>();
			GameObject overlayParent = GameObject.FindWithTag("Overlay Root");
			for (int i = 0; i < overlays.Length; i++) {
				overlays[i].transform.SetParent(overlayParent.transform);
			}
	
			// handle this manually 
			GameObject debugText = GameObject.Find("debug_status");
			// The bool test goes through Unity's object lifetime check rather than a plain null
			// compare.
			if (debugText) debugText.transform.SetParent(overlayParent.transform);
		}
	
		protected void Awake()
		{
			StartCoroutine(LoadGuiScenes());
		}
	
		private IEnumerator LoadGuiScenes()
		{
			// iterate through all of our potential page type variations
			foreach (PageType type in EnumUtilities.GetValues<PageType>()) {
				// get all the pages from each scene
				List<string> pageList = GuiList.GetPageIdentifiersFromScenes(type);
				// iterate through all the pages
				for (int i = 0; i < pageList.Count; ++i) {
					// load the scene for this page
					string sceneName = GuiList.IdentifierToSceneName(pageList[i], type);
					SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
				}
			}
			// LoadScene in Additive mode finishes loading on the next frame, so the loaded pages
			// cannot be found until after this yield.
			yield return null;
			// Waiting to the end of that frame lets the loaded scenes' objects exist before
			// FindObjectsOfType searches for them.
			yield return new WaitForEndOfFrame();
			// parent all page objects to a common area
			ReparentGuiPages();
			// allow the game to continue
			Loaded = true;
		}
	}
}
