/*
 * Holds one English string for each key of L in a fixed dictionary, and Text returns the string
 * for a key by a direct lookup, with no fallback.
 */
using System.Collections.Generic;

/// <summary>
/// Localized strings; English is the only language.
/// </summary>
public static class Locale
{
	public enum L
	{
		LOADING,
		PERMISSIONS_DESCRIPTION_BEG,
		PERMISSIONS_ALWAYS_DENY,
		PERMISSIONS_DESCRIPTION_GOTO_SETTINGS,
		BIND_MSG_1,
		BIND_MSG_2,
		PROMPT_CONTROLLER,
		PROMPT_CONTROLLER_DESCR,
		PROMPT_CONTROLLER_DESCR_TWO,
		PROMPT_SAVING,
		PROMPT_SAVING_DESCR,
		DESIGN_BY,
		ART_BY,
		PROGRAMMING_BY,
		THREED_BY,
		AUDIO_BY,
		ART_HELPERS,
		LEVEL_HELPERS,
		SPONSORED_BY
	}
	
	/// <summary>
	/// Every member of L has an entry here; a key added to L without an entry makes Text throw
	/// KeyNotFoundException for it.
	/// </summary>
	private static readonly Dictionary<L, string> _english = new Dictionary<L, string>
	{
		{ L.LOADING, "Loading" },
		{ L.PERMISSIONS_DESCRIPTION_BEG, "The game needs storage access to load and save. Please allow it." },
		{ L.PERMISSIONS_ALWAYS_DENY, "Always deny" },
		{ L.PERMISSIONS_DESCRIPTION_GOTO_SETTINGS, "Allow storage access in your device's Settings to play." },
		{ L.BIND_MSG_1, "Press a button on your controller" },
		{ L.BIND_MSG_2, "Returning to the main menu" },
		{ L.PROMPT_CONTROLLER, "Controller recommended" },
		{ L.PROMPT_CONTROLLER_DESCR, "This game plays best with a controller." },
		{ L.PROMPT_CONTROLLER_DESCR_TWO, "Plug one in at any time to switch to it." },
		{ L.PROMPT_SAVING, "Saving" },
		{ L.PROMPT_SAVING_DESCR, "Don't turn the game off while saving." },
		{ L.DESIGN_BY, "Design by" },
		{ L.ART_BY, "Art by" },
		{ L.PROGRAMMING_BY, "Programming by" },
		{ L.THREED_BY, "3D by" },
		{ L.AUDIO_BY, "Audio by" },
		{ L.ART_HELPERS, "Art helpers" },
		{ L.LEVEL_HELPERS, "Level helpers" },
		{ L.SPONSORED_BY, "Sponsored by" }
	};
	
	public static string Text(L key)
	{
		// A value cast from an int outside L also has no entry and throws the same way.
		return _english[key];
	}
}
