using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.SimpleLocalization
{
    /// <summary>
    /// Loads and overwrites localization dictionary from google spreadsheets.
    /// </summary>
    [ExecuteInEditMode]
    public class LocalizationSync : MonoBehaviour
    {
        /// <summary>
        /// {0} takes TableId and {1} a sheet's numeric Id, so each sheet is fetched as CSV.
        /// </summary>
        private const string UrlPattern = "https://docs.google.com/spreadsheets/d/{0}/export?format=csv&gid={1}";

        public string TableId;
        public Sheet[] Sheets;
        public UnityEngine.Object SaveFolder;
    }
}
