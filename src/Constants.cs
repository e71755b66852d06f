/*
 * Enumerations naming font styles, supported languages, notification identifiers and sound clips.
 */
using UnityEngine;

public enum EFONT_TYPE
{
    FONT_BOLD = 0,
    FONT_BOLD_SHADOW ,
    FONT_KAPS ,
    FONT_KAPS_SHADOW ,
    FONT_STORE ,
    FONT_STORE_SHADOW ,
}

public enum ELANGUAGE
{
	ENGLISH = 0,
	PORTUGUESE,
	PORTUGUESE_BR,
	FRENCH,
	SPANISH,
	DUTCH,
	CHINESE,
	RUSSIAN,
	/// <summary>
	/// COUNT equals the number of languages listed above, eight.
	/// </summary>
	COUNT
}

public enum ENOTIFICATIONS_ID
{
	DEFAULT = 1

}

public enum ESOUND : int
{
	/// <summary>
	/// Explicit values run 0 to 7.
	/// </summary>
	MUSIC_GAME = 0,
	FX_CORRECT_SLICE = 1,
	FX_GAME_OVER = 2,
	FX_MISSED_SLICE = 3,
	FX_RECORD_COMPLETE = 4,
	FX_TAP_TO_PLAY = 5,
	FX_UI = 6,
	FX_UI_BACK = 7,
};
