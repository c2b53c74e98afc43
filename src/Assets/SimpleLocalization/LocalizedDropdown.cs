/*
 * Rewrites a Dropdown's option texts and its visible caption from localization keys at start and
 * again on every language change, and unsubscribes when destroyed.
 */
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.SimpleLocalization
{
	/// <summary>
	/// Localize dropdown options.
	/// </summary>
	[RequireComponent(typeof(Dropdown))]
	public class LocalizedDropdown : MonoBehaviour
	{
		/// <summary>
		/// The keys of localized dropdown captions.
		/// </summary>
		public string[] LocalizationKeys;

		public void Start()
		{
			Localize();
			LocalizationManager.LocalizationChanged += Localize;
		}

		public void OnDestroy()
		{
			LocalizationManager.LocalizationChanged -= Localize;
		}

		private void Localize()
		{
			var dropdown = GetComponent<Dropdown>();
			for (var i = 0; i < LocalizationKeys.Length; i++)
			{
				// Keys map to options by index, so the dropdown needs at least as many options as
				// there are keys, or indexing throws.
				dropdown.options[i].text = LocalizationManager.Localize(LocalizationKeys[i]);
			}

			if (dropdown.value < LocalizationKeys.Length)
				dropdown.captionText.text = LocalizationManager.Localize(LocalizationKeys[dropdown.value]);
		}
	}
}
