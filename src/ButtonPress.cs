/// <summary>
/// Plays the UI click sound, or the back sound, through the game's sound manager instance.
/// </summary>
public static class ButtonPress
{
	public static void ButtonPressed()
	{
		SliceIn_SoundManager.GetInstance().Play(ResourceData.SOUND_PATH[ESOUND.FX_UI]);
	}

	public static void BackPressed()
	{
		SliceIn_SoundManager.GetInstance().Play(ResourceData.SOUND_PATH[ESOUND.FX_UI_BACK]);
	}
}
