/*
 * Holds the Image that MenuHud tints to the theme colour.
 */
using UnityEngine;
using UnityEngine.UI;



public class NotificationNode : MonoBehaviour {

    public Image image;

}
