using UnityEngine;
using UnityEngine.UI;

namespace Assets.SimpleLocalization
{
	/// <summary>
	/// Localize text.
	/// </summary>
	[RequireComponent(typeof(Text))]
	public class LocalizedText : MonoBehaviour
	{
		/// <summary>
		/// The key of localized text.
		/// </summary>
		public string LocalizationKey;

		/// <summary>
		/// Sets the text now and again on every language change. OnDestroy unsubscribes so the
		/// static event keeps no destroyed component; a repeated Start (MessageManager calls it on
		/// each message) subscribes once.
		/// </summary>
		public void Start()
		{
			Localize();
			LocalizationManager.LocalizationChanged -= Localize;
			LocalizationManager.LocalizationChanged += Localize;
		}

		public void OnDestroy()
		{
			LocalizationManager.LocalizationChanged -= Localize;
		}

		private void Localize()
		{
			GetComponent<Text>().text = LocalizationManager.Localize(LocalizationKey);
		}
	}
}
