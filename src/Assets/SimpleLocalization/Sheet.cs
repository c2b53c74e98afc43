/*
 * A serializable pair of a sheet name and a numeric id, as held in LocalizationSync.Sheets.
 */
using System;

namespace Assets.SimpleLocalization
{
	[Serializable]
	public struct Sheet
	{
		public string Name;
		public long Id;
	}
}
