using UnityEngine;
using UnityEngine.UI;

public class SliceIn_LanguageManager : LanguageManager
{
	public override string GetFontPath(EFONT_TYPE type)
	{
		return ResourceData.MAIN_FONT;
	}

	/// <summary>
	/// Puts the text of id, formatted with args, into the Text on textObj or on its children.
	/// </summary>
	public override void SetText(int id, GameObject textObj, params object[] args)
	{
		string text = GetText(id).Text;
		textObj.GetComponentInChildren<Text>(true).text = args.Length > 0 ? string.Format(text, args) : text;
	}

	public static void ToggleNextLanguage()
	{
		int next = (SUPPORTED_LANGUAGES.IndexOf(Instance.CurrentLanguage) + 1) % SUPPORTED_LANGUAGES.Count;
		Instance.CurrentLanguage = SUPPORTED_LANGUAGES[next];
	}
}
