/*
 * Shows one slot in the animal detail grid. A locked slot shows its number, an unlocked slot shows
 * the animal sprite, and a tinted notification badge appears only for an unlocked animal marked
 * new.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalDetailButton : MonoBehaviour
{
	public Text numberText;
	public Image animal;
	public GameObject notification;
	
	bool _isLocked;

	// Use this for initialization
	void Awake ()
	{
		// The badge stays hidden until SetupForColorWithNumberAndSprite decides whether to show
		// it.
		notification.SetActive(false);
	}

	public void SetupForColorWithNumberAndSprite ( Color c, int number, Sprite sprite, bool isLocked, bool isNew )
	{
		numberText.text = number.ToString();
		animal.sprite = sprite;

		// Locking comes before the badge step, because that step reads the _isLocked value set
		// here.
		if ( isLocked )
		{
			Lock();
		}
		else
		{
			Unlock();
		}
		
		NotificationNode node = notification.GetComponent<NotificationNode>();
		node.image.color = c;
		
		if ( !_isLocked && isNew )
		{
			notification.SetActive(true);
			// Each child image keeps its colour but is forced to full opacity, so a badge left at
			// alpha 0.3 by earlier fading shows fully.
			Image[] imagesInChildren = node.GetComponentsInChildren<Image>();
			foreach ( Image imgInChildren in imagesInChildren )
			{
				imgInChildren.color = new Color(imgInChildren.color.r, imgInChildren.color.g, imgInChildren.color.b, 1.0f);
			}
		}
		else
		{
			notification.SetActive(false);
		}
	}

	/// <summary>
	/// A locked slot hides the sprite and shows only its number.
	/// </summary>
	void Lock ()
	{
		animal.enabled = false;
		numberText.enabled = true;

		_isLocked = true;
	}
	
	void Unlock ()
	{
		animal.enabled = true;
		numberText.enabled = false;
		
		_isLocked = false;
	}
}
