// Plain stand-in of the bottom ad banner: the ad service can't be reached here, so while
// MostrarBottomAd is set it only draws a placeholder where the ad would be.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	
	public bool MostrarBottomAd;
	
	void OnGUI () {
		if (MostrarBottomAd) {
			GUI.Box(new Rect(0,Screen.height-50,Screen.width,50),"[anuncio]",null);
		}
	}
}
