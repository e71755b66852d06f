/*
 * Drives the in-game HUD: plays show and hide animations, runs a one-shot perfect-loop text
 * animation and refreshes the heart timer text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHud : MonoBehaviour {

	public GameObject perfectLoopText;
	public Text timerText;

	Animator _loopAnimator;
	bool _isLoopDone;
	Animator _animator;

	void Start () {
		_loopAnimator = perfectLoopText.GetComponent<Animator>();
		_animator = GetComponent<Animator>();
	}
	
	void Update () {
		// Once the loop clip has played past its end and is not blending, the text is hidden and
		// isLoopAnimDone starts returning true.
		if (_loopAnimator &&_loopAnimator.isInitialized)
			if (_loopAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && !_loopAnimator.IsInTransition(0))
			{
				perfectLoopText.SetActive(false);
				_isLoopDone = true;
			}

		if (timerText.enabled)
			UpdateTimerText();
	}

	void UpdateTimerText()
	{
		// Refreshed every frame while the timer text is enabled, so it keeps counting.
		timerText.text = Logic.GetInstance().TimeToNextHeart();
	}

	public void PlayPerfectLoopAnim()
	{
		perfectLoopText.SetActive(true);
		// Gives the text the same color as the camera background.
		perfectLoopText.GetComponent<Text>().color = Camera.main.backgroundColor;
		_loopAnimator.Play("Loop_Animation");
		_isLoopDone = false;
	}

	public bool isLoopAnimDone()
	{
		return _isLoopDone;
	}

	public void Show()
	{
		_animator.Play("GameHud_Show_Menu");
	}

	public void ShowInGame()
	{
		_animator.Play("GameHud_Show");
	}

	public void Hide()
	{
		_animator.Play("GameHud_Hide_Menu");
	}

	public void HideInGame()
	{
		_animator.Play("GameHud_Hide");
	}
}
