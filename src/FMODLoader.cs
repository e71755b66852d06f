/*
 * Shows a splash for splashDuration seconds, then loads the Game scene; the FMOD event lookup runs
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FMODUnity;

public class FMODLoader : MonoBehaviour {

	public float splashDuration = 3.0f;
	private const string _FMOD_PATH_PREFIX = "event:/";

	void Start () 
	{
		RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + ResourceData.SOUND_PATH[ESOUND.FX_CORRECT_SLICE].Path);
		// Invoke finds the method by its name string, so renaming LoadGame needs this string
		// changed too.
		Invoke("LoadGame", splashDuration);
	}
	
	void LoadGame()
	{
		SceneManager.LoadScene("Game");
	}
}
