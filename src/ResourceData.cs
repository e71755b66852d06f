/*
 * Static table of resource paths: a game text XML path prefix, the main font path, and one
 * SoundClip per ESOUND value with its id and Resources path.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceData {
	public const string GAME_TEXT_XML = "GameText/GameText_";
	public const string MAIN_FONT = "Fonts/Florsn02";

	/// <summary>
	/// readonly only stops the field being reassigned; entries can still be added or changed.
	/// </summary>
	public static readonly Dictionary<ESOUND, SoundClip> SOUND_PATH = new Dictionary<ESOUND, SoundClip>(){

		{ ESOUND.MUSIC_GAME, 				new SoundClip(0, "Music/Music_Gameplay", 1) },
		{ ESOUND.FX_CORRECT_SLICE, 			new SoundClip(1,"SFX/CorrectSlice", 1) },
		{ ESOUND.FX_GAME_OVER, 				new SoundClip(2,"SFX/GameOver", 1) },
		{ ESOUND.FX_MISSED_SLICE, 			new SoundClip(3,"SFX/MissedSlice", 1) },
		{ ESOUND.FX_RECORD_COMPLETE, 		new SoundClip(4,"SFX/RecordComplete", 1) },
		{ ESOUND.FX_TAP_TO_PLAY, 			new SoundClip(5,"SFX/UI_StartGame", 1) },
		{ ESOUND.FX_UI,						new SoundClip(6,"SFX/UI_ButtonClick", 1) },
		{ ESOUND.FX_UI_BACK,				new SoundClip(7,"SFX/UI_BackClick", 1) },
	};


}
