/*
 * Loads the game's text for one language from an XML TextAsset in Resources into a table keyed by
 * text id, and exposes it through a singleton found in the scene. Setting CurrentLanguage stores
 * the choice in PlayerData, reloads the table for that language, raises LanguageChanged, then
 * forces a garbage collection and unloads unused assets. Awake must run before GetText, because it
 * creates the table and fills it for the stored language. Static tables map languages to alphabets
 * and to flag sprite names, and helpers report the device language, a short language code and the
 * Android locale country.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Analytics;
using Object = UnityEngine.Object;

public class LanguageManager : MonoBehaviour
{
   
    /// <summary>
    /// Reloading only adds or overwrites ids, so an id missing from the newly loaded file keeps the
    /// text it had before.
    /// </summary>
    private Dictionary<int, TextData> _textData;
    private ELANGUAGE _currentLanguage;
    
    public static readonly List<ELANGUAGE> SUPPORTED_LANGUAGES = new List<ELANGUAGE>
    {
        ELANGUAGE.ENGLISH,
        ELANGUAGE.PORTUGUESE,
        ELANGUAGE.SPANISH
    };

    public static readonly Dictionary<ELANGUAGE, EALPHABET> ALPHABETS = new Dictionary<ELANGUAGE, EALPHABET>
    {
        {ELANGUAGE.ENGLISH,      EALPHABET.LATIN},
        {ELANGUAGE.PORTUGUESE,   EALPHABET.LATIN},
        {ELANGUAGE.PORTUGUESE_BR,EALPHABET.LATIN},
        {ELANGUAGE.FRENCH,       EALPHABET.LATIN},
        {ELANGUAGE.SPANISH,      EALPHABET.LATIN}, 
        {ELANGUAGE.DUTCH,        EALPHABET.LATIN}, 
        {ELANGUAGE.CHINESE,      EALPHABET.CHINESE},
        {ELANGUAGE.RUSSIAN,      EALPHABET.RUSSIAN}
    };

    /// <summary>
    /// RUSSIAN reuses the English sprite name.
    /// </summary>
    public static readonly Dictionary<ELANGUAGE, string> FLAG_SPRITES = new Dictionary<ELANGUAGE, string>
    {
        {ELANGUAGE.ENGLISH, "english_all"},
        {ELANGUAGE.PORTUGUESE, "portuguese_pt"},
        {ELANGUAGE.PORTUGUESE_BR, "portuguese_br"},
        {ELANGUAGE.FRENCH, "Flag_French"},
        {ELANGUAGE.SPANISH, "spanish_es"},
        {ELANGUAGE.DUTCH, "Flag_Dutch"},
        {ELANGUAGE.CHINESE, "chinese_cn"},
        {ELANGUAGE.RUSSIAN,"english_all"}
    };

    public ELANGUAGE CurrentLanguage {
        get {
            return PlayerData.Language;
        }
        // PlayerData.Language is set first because ProcessGameText builds its resource path from
        // the getter, and listeners are raised after the reload so they read the new text.
        set {
            PlayerData.Language = value;
            ProcessGameText();
            if (LanguageChanged != null) {
                LanguageChanged();
            }
            GC.Collect();
            Resources.UnloadUnusedAssets();
        }
    }

    public static event Action LanguageChanged;

    public static LanguageManager Instance
    {
        get
        {
            // Unity's null check also treats a destroyed instance as null, which triggers a new
            // search; the result is null when no LanguageManager is in the scene.
            _instance = _instance == null ? FindObjectOfType(typeof(LanguageManager)) as LanguageManager : _instance;
            return _instance;
        }
    }
    
    private void Awake()
    {
        _textData = new Dictionary<int, TextData>();
        ProcessGameText();
    }
    
    /// <summary>
    /// Only four system languages are mapped, and all others fall back to English; for example, a
    /// French device gets ENGLISH even though FRENCH exists.
    /// </summary>
    public static ELANGUAGE DeviceLanguage()
    {
        ELANGUAGE result = ELANGUAGE.ENGLISH;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                result = ELANGUAGE.ENGLISH;
                break;
            case SystemLanguage.Portuguese:
                result = ELANGUAGE.PORTUGUESE;
                break;
            case SystemLanguage.Spanish:
                result = ELANGUAGE.SPANISH;
                break;
            case SystemLanguage.Chinese:
                result = ELANGUAGE.CHINESE;
                break;
        }
        return result;
    }
    
    public static string FontPath(EFONT_TYPE type)
    {
        return Instance.GetFontPath(type);
    }

    /// <summary>
    /// The base returns an empty string, so FontPath only yields a real path when a subclass
    /// overrides this.
    /// </summary>
    public virtual string GetFontPath(EFONT_TYPE type)
    {
        return string.Empty;
    }
        
    /// <summary>
    /// An unknown id yields a fresh TextData with empty text and unit scale instead of null, and it
    /// is not added to the table.
    /// </summary>
    public TextData GetText(int id)
    {
        TextData result;
        if (!_textData.TryGetValue(id, out result))
        {
            return new TextData(id, string.Empty, Vector2.one);
        }
        return result;
    }
    
    public virtual void SetText(int id, GameObject textObj, params object[] args)
    {
    }
    private void ProcessGameText()
    {
        // The asset name is the path prefix plus the enum name, so SPANISH loads GAME_TEXT_XML +
        // "SPANISH"; if no asset has that name, Load returns null and reading .text throws.
        TextAsset textAsset = Resources.Load<TextAsset>(ResourceData.GAME_TEXT_XML + CurrentLanguage.ToString());        
        XMLTag[] xmlobjects = XMLReader.Read(textAsset.text);
        for (int i = 0; i < xmlobjects.Length; i++)
        {
            if (xmlobjects[i].Name.Equals("Text"))
            {
                // The id is read from the first attribute whatever its name, and int.Parse throws
                // if it is not an integer.
                int id = int.Parse(xmlobjects[i].Attributes[0].Value);
                // Escaped "\n" sequences in the XML become real line breaks.
                string value = xmlobjects[i].Element.Replace("\\n", "\n");
                Vector2 scale = Vector2.one;
                // scaleX and scaleY are optional, and an axis that is absent stays 1. The
                // invariant culture makes "0.8" parse the same on devices that use a comma as the
                // decimal mark.
                for (int j = 0; j < xmlobjects[i].Attributes.Length; j++)
                {
                    if (xmlobjects[i].Attributes[j].Name == "scaleX")
                    {
                        scale.x = float.Parse(xmlobjects[i].Attributes[j].Value, CultureInfo.InvariantCulture);
                    }
                    else if (xmlobjects[i].Attributes[j].Name == "scaleY")
                    {
                        scale.y = float.Parse(xmlobjects[i].Attributes[j].Value, CultureInfo.InvariantCulture);
                    }
                }
                // If the same id appears twice in one file, the later entry wins.
                if (this._textData.ContainsKey(id))
                {
                    this._textData[id] = new TextData(id, value, scale);
                }
                else
                {
                    this._textData.Add(id, new TextData(id, value, scale));
                }
            }
        }
    }
    
    /// <summary>To be used for creation of custom bitmap fonts.</summary>
    private void ExtractCharacters(XMLTag[] tags)
    {
        // The digits are seeded first so they are always included, and other characters follow in
        // order of first appearance.
        List<char> chars = new List<char>(new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
        for (int i = 0; i < tags.Length; i++)
        {
            char[] tagChars = tags[i].Element.Replace("\\n", "\n").ToCharArray();
            for (int j = 0; j < tagChars.Length; j++)
            {
                // Newlines, spaces and tabs are skipped, since they need no glyph.
                if (tagChars[j] == '\n' || tagChars[j] == ' ' || tagChars[j] == '\t')
                {
                    continue;
                }

                if (!chars.Contains(tagChars[j]))
                {
                    chars.Add(tagChars[j]);
                }
            }
        }

        string text = string.Empty;

        for (int i = 0; i < chars.Count; i++)
        {
            text += chars[i];
        }
    }
    
    public string CurrentLanguageCode()
    {
        switch (CurrentLanguage)
        {
            case ELANGUAGE.ENGLISH:
                return "EN";
            case ELANGUAGE.PORTUGUESE:
                return "PT";
            case ELANGUAGE.PORTUGUESE_BR:
                return "PT-BR";
            case ELANGUAGE.FRENCH:
                return "FR";
            case ELANGUAGE.SPANISH:
                return "ES";
            case ELANGUAGE.DUTCH:
                return "NL";
            case ELANGUAGE.CHINESE:
                return "CN";
            case ELANGUAGE.RUSSIAN:
                return "RU";
        }
        // Any value not listed above returns "ERR".
        return "ERR";
    }
    
    public static string CountryCode()
    {
        var result = string.Empty;
        // This calls Locale.getDefault().getCountry() through Unity's Java bridge, which is only
        // available in an Android player; the using blocks release the Java references.
        using (var localeClass = new AndroidJavaClass("java.util.Locale"))
        {
            using (var localeInstance = localeClass.CallStatic<AndroidJavaObject>("getDefault"))
            {
                result = localeInstance.Call<string>("getCountry");
            }
        }

        return result;
    }
    
    private static LanguageManager _instance;
}
