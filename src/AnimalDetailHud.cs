/*
 * Shows one page of animals that begins at _startingIndex. Each button receives its number, page
 * sprite, lock state and new state from Ranker. Selecting an unlocked animal fills in its name and
 * description; Update swaps the text once the fade-out animation ends. Selecting a locked egg
 * highlights it, and selecting the same egg again sets it as the objective and goes to the main
 * menu. Buttons copy _color when they are set up, so SetupForColor has to be called before either
 * SetupWith method for the badges to use it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalDetailHud : MonoBehaviour
{
	public GameObject[] buttons;
	
	public Image animalImage;
	public Text animalTitle;
	public Text animalText;
	
	Animator _anim;
	int _startingIndex;

	Color _color;

	Animator _detailTextAnim;
	string _newTextToApply;
	
	bool _changingAnimalText;
	
	GameObject _selectedButton;
	
	/// <summary>
	/// Page-relative index of the highlighted locked egg, or -1 when none is highlighted; OnEnable
	/// clears it.
	/// </summary>
	int _selectedIndex = -1;
	
	Sprite[] _animalSprites;

	// Use this for initialization
	void Awake ()
	{
		_anim = GetComponent<Animator>();
		_detailTextAnim = animalText.GetComponent<Animator>();
	}

	void OnEnable ()
	{
		_selectedIndex = -1;
	}
	
	/// <summary>
	/// Resets the title, text and image to the generic egg and loads the sprite array for the
	/// page's starting index.
	/// </summary>
	void SetupScreen ()
	{
		Ranker ranker = Ranker.GetInstance();

		animalTitle.text = LanguageManager.Instance.GetText(ETEXT.EGG_TITLE).Text;
		
		string text = LanguageManager.Instance.GetText(ETEXT.EGG_TEXT).Text;
		SetNewAnimalText(text);
		
		animalImage.sprite = ranker.egg;
		
		_animalSprites = Ranker.GetInstance().GetRankArrayForIndex(_startingIndex);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Waits until the fade-out clip has played through (normalizedTime above 1) and no
		// transition is running, then applies the queued text and fades it in.
		if ( _changingAnimalText && _detailTextAnim && _detailTextAnim.isInitialized )
		{
			if ( _detailTextAnim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && !_detailTextAnim.IsInTransition(0) )
			{
				animalText.text = _newTextToApply;
				
				_detailTextAnim.Play("DetailText_FadeIn", 0, 0f);
				_newTextToApply = string.Empty;
				
				_changingAnimalText = false;
			}
		}
		
		// When any touch ends, every button is deselected so a pressed highlight does not stay on.
		Touch[] touches = Input.touches;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = touches[i];
			if( touch.phase == TouchPhase.Ended )
			{
				for (int j=0; j<buttons.Length; j++)
				{
					buttons[j].GetComponent<Button>().OnDeselect(null);
				}
			}
		}
	}
	
	public void SetupWithStartingIndex ( int index )
	{
		_startingIndex = index;
		
		SetupScreen();
		
		for ( int i=0; i < buttons.Length; i++ )
		{
			SetupButtonWithColorForIndex(_color, i);
		}
	}
	
	/// <summary>
	/// Converts an absolute animal index into a page and a button on it: if the page for index 23
	/// starts at 21, button 2 is selected.
	/// </summary>
	public void SetupWithSelectedIndex ( int index )
	{
		_startingIndex = Ranker.GetInstance().GetStartingIndexForIndex(index);
		
		SetupScreen();
		
		for ( int i=0; i < buttons.Length; i++ )
		{
			SetupButtonWithColorForIndex(_color, i);
		}
		
		int buttonNumber = index - _startingIndex;
		SetupForAnimalWithIndex(buttonNumber);
	}
	
	/// <summary>
	/// The animal number is absolute (start plus slot), but the sprite is looked up by slot in the
	/// page array.
	/// </summary>
	void SetupButtonWithColorForIndex ( Color c, int val )
	{
		AnimalDetailButton button = buttons[val].GetComponent<AnimalDetailButton>();
		
		int number = _startingIndex + val;
		Sprite sprite = GetAnimalSpriteForIndex(val);
		bool isLocked = !Ranker.GetInstance().IsAnimalUnlocked(number);
		bool isNew = Ranker.GetInstance().IsAnimalNew(number);
		
		button.SetupForColorWithNumberAndSprite(c, number, sprite, isLocked, isNew);
	}
	
	Sprite GetAnimalSpriteForIndex ( int index )
	{
		return _animalSprites[index];
	}
	
	/// <summary>
	/// Turns off the highlight animator and restores scale 1, so the button is not left at whatever
	/// scale the animation last set.
	/// </summary>
	void DisableSelectedButton ()
	{
		if ( _selectedButton == null )
		{
			return;
		}
		
		Animator buttonAnim = _selectedButton.GetComponent<Animator>();
		buttonAnim.enabled = false;
		
		_selectedButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		_selectedButton = null;
	}
	
	public void SetupForAnimalWithIndex ( int index )
	{
		ButtonPress.ButtonPressed();
		Ranker ranker = Ranker.GetInstance();

		DisableSelectedButton();

		int number = _startingIndex + index;
		
		// A second selection of the same locked egg confirms it: the egg's number becomes the
		// objective and the screen closes.
		if ( _selectedIndex >= 0 )
		{
			if ( _selectedIndex == index )
			{
				Logic.GetInstance().SetObjectiveLevelWithScore(number);
				Hide();

				Logic.GetInstance().GoToMainMenu();
				
				return;
			}
		}

		// A first selection of a locked egg shows the numbered egg text and starts the button's
		// highlight animation.
		bool isUnlocked = ranker.IsAnimalUnlocked(number);
		if ( isUnlocked == false )
		{
			animalImage.sprite = Ranker.GetInstance().egg;
			animalTitle.text = string.Format(LanguageManager.Instance.GetText(ETEXT.EGG_NUMBER).Text, number);
			SetNewAnimalText(LanguageManager.Instance.GetText(ETEXT.EGG_TEXT_2).Text);
			_selectedIndex = index;
			_selectedButton = buttons[index];
			
			Animator buttonAnim = _selectedButton.GetComponent<Animator>();
			buttonAnim.enabled = true;

			return;
		}
		
		// Selecting an unlocked animal clears any pending egg selection, so the next egg needs two
		// selections again.
		_selectedIndex = -1;

		animalTitle.text = ranker.AnimalNameForIndex(number);
		SetNewAnimalText(ranker.AnimalDescriptionForIndex(number));
		
		// A negative index falls back to the egg sprite instead of indexing the sprite array.
		if ( index < 0 )
		{
			animalImage.sprite = Ranker.GetInstance().egg;
		}
		else
		{
			animalImage.sprite = GetAnimalSpriteForIndex(index);
		}

		// Viewing a new animal marks it as checked and rebuilds its button, so the badge
		// disappears.
		if ( ranker.IsAnimalNew(number) )
		{
			ranker.MarkAnimalCheckedWithIndex(number);

			SetupButtonWithColorForIndex(_color, index);
		}
	}
	
	public void Show ()
	{
		_anim.Play("DetailAnimalHud_Show");
	}
	
	public void Hide ()
	{
		_anim.Play("DetailAnimalHud_Hide");
		
		FadeOutDetailText();
	}

	public void SetupForColor ( Color c )
	{
		// The alpha is forced to 1, so a translucent input colour still gives an opaque image and
		// badges.
		_color = new Color(c.r, c.g, c.b, 1.0f);
		
		animalImage.color = _color;
	}
	
	public void SetupForBackgroundColor ( Color c )
	{
		for ( int i=0; i < buttons.Length; i++ )
		{
			AnimalDetailButton aButton = buttons[i].GetComponent<AnimalDetailButton>();
			aButton.numberText.color = c;
			aButton.animal.color = c;
		}
	}

	public void GoBack ()
	{
		_selectedIndex = -1;
		ButtonPress.BackPressed();
		Hide();
		
		Logic.GetInstance().GoToAnimalRanks();
	}
	
	/// <summary>
	/// If the text is visible, it fades out and Update applies the new text afterwards. If it is
	/// already transparent, the text is set now and fades in after 0.88 seconds.
	/// </summary>
	void SetNewAnimalText ( string newText )
	{
		if ( animalText.color.a > 0.0f )
		{
			_newTextToApply = newText;
			FadeOutDetailText();
			_changingAnimalText = true;
		}
		else
		{
			animalText.text = newText;
			Invoke("FadeInDetailText", 0.88f);
		}
	}
	
	void FadeInDetailText ()
	{
		_detailTextAnim.Play("DetailText_FadeIn", 0, 0f);
	}
	
	void FadeOutDetailText ()
	{
		_detailTextAnim.Play("DetailText_FadeOut", 0, 0f);
	}
}
