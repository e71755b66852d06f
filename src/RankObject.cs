/*
 * Fills one rank slot with an animal sprite and caption from the Ranker singleton, and can fade
 * the slot out. Unlocked animals get a tinted sprite and a localized caption, and locked ones get
 * a dim black silhouette with no text. FadeOut runs two coroutines side by side that lower image
 * and text alpha by 0.1 every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RankObject : MonoBehaviour
{

    public Text rankText;
    public Image rankImage;
    /// <summary>
    /// Shared by every instance; an alpha of 0.37 keeps the locked sprite's outline visible.
    /// </summary>
    private static Color semiBlackColor = new Color(0, 0, 0, 0.37f);
    private RectTransform _rect;
    private bool _isVisible;

    void Awake()
    {
        _rect = GetComponent<RectTransform>();
    }

    public void SetupForAnimalIndexAndColor(int index, Color c)
    {
        Ranker ranker = Ranker.GetInstance();

        SetVisible(false);
        rankImage.sprite = ranker.GetAnimalSpriteForScore(index);

        if (ranker.IsAnimalUnlocked(index))
        {

            rankText.text = LanguageManager.Instance.GetText(6).Text + " " + ranker.AnimalNameForIndex(index);
            rankImage.color = c;
            rankText.color = Color.white;


        }
        else
        {
            rankImage.color = semiBlackColor;
            rankText.text = string.Empty;
        }
    }

    public void SetVisible(bool visibility)
    {
        _isVisible = visibility;
    }

    public void FadeOut()
    {
        // Unity cannot start coroutines on an inactive GameObject, so an inactive slot is left
        // untouched.
        if (!gameObject.activeSelf) return;

        StartCoroutine("FadeOutImage");
        StartCoroutine("FadeOutText");
    }

    private IEnumerator FadeOutImage()
    {
        Color c = rankImage.color;
        float v = c.a;
        // Starting from alpha 1, the loop runs about thirteen times, roughly 1.3 seconds, and the
        // last few passes are clamped at zero. The color is read again on each pass, so only alpha
        // is overwritten.
        while (v >= -0.2f)
        {
            c = rankImage.color;
            c.a = Mathf.Clamp01(v);
            rankImage.color = c;

            yield return new WaitForSeconds(0.1f);
            v -= 0.1f;
        }

    }

    private IEnumerator FadeOutText()
    {
        Color c = rankText.color;
        float v = c.a;
        while (v >= -0.2f)
        {
            c = rankText.color;
            c.a = Mathf.Clamp01(v);
            rankText.color = c;

            yield return new WaitForSeconds(0.1f);
            v -= 0.1f;
        }


    }

}
