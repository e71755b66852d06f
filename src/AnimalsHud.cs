/*
 * Main ranks screen whose buttons each stand for a page of ten animals; it sets their ranges and
 * colours and navigates back or into a page's detail view.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalsHud : MonoBehaviour
{
	public const int ANIMALS_PER_PAGE = 10;

	public Text title;
	
	public GameObject[] rankButtons;

	Animator _anim;

	// Use this for initialization
	void Awake ()
	{
		_anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// When any touch ends, every rank button is deselected so a pressed highlight does not
		// stay on.
		Touch[] touches = Input.touches;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = touches[i];
			if( touch.phase == TouchPhase.Ended )
			{
				for (int j=0; j<rankButtons.Length; j++)
				{
					rankButtons[j].GetComponent<Button>().OnDeselect(null);
				}
			}
		}
	}

	public void SetupForColor ( Color c )
	{
		// Button i covers animals 10i+1 to 10i+10, so button 0 shows 1-10 and button 1 shows
		// 11-20.
		int start = 1;
		
		for ( int i=0; i < rankButtons.Length; i++ )
		{
			AnimalRankButton button = rankButtons[i].GetComponent<AnimalRankButton>();
			
			button.SetupForColorWithRange(c, start, start+ANIMALS_PER_PAGE-1);
			start += ANIMALS_PER_PAGE;
		}
	}
	
	public void SetupForBackgroundColor ( Color c )
	{
		for ( int i=0; i < rankButtons.Length; i++ )
		{
			AnimalRankButton button = rankButtons[i].GetComponent<AnimalRankButton>();
			
			// Only the background's hue is used; alpha is forced to 1 so the range label stays
			// opaque.
			button.rangeText.color = new Color(c.r, c.g, c.b, 1.0f);
		}
	}

	public void Show ()
	{
		title.text = LanguageManager.Instance.GetText(ETEXT.RANKS_TITLE).Text;
		_anim.Play("AnimalsHud_Show");
	}
	
	public void Hide ()
	{
		_anim.Play("AnimalsHud_Hide");
	}

	public void GoBack ()
	{
		ButtonPress.BackPressed();
		Hide();
		
		Logic.GetInstance().GoToMainMenu();
	}
	
	/// <summary>
	/// Hides this screen before Logic opens the detail page for the starting index.
	/// </summary>
	public void ShowDetailWithStartingIndex ( int index )
	{
		ButtonPress.ButtonPressed();
		Hide();
		
		Logic.GetInstance().GoToAnimalDetailWithStartingIndex(index);
	}
}
