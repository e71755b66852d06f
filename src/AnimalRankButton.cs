/*
 * Labels a rank-page button with its animal range and shows a tinted badge when Ranker reports new
 * animals in that range.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalRankButton : MonoBehaviour
{
	public Text rangeText;
	public GameObject notification;
	
	int _min;
	int _max;

	// Use this for initialization
	void Awake ()
	{
		notification.SetActive(false);
	}
	
	public void SetupForColorWithRange ( Color c, int min, int max)
	{
		_min = min;
		_max = max;
		// A range from 11 to 20 is shown as "11-20".
		rangeText.text = min.ToString() + "-" + max.ToString();
		
		if ( Ranker.GetInstance().DoesRangeHaveNewAnimals(_min, _max) )
		{
			notification.SetActive(true);
			
			NotificationNode node = notification.GetComponent<NotificationNode>();
			node.image.color = c;
		}
		else
		{
			notification.SetActive(false);
		}
	}
}
