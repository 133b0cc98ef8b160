using UnityEngine;
using Lantevan.BannerAd;

public class FTPushAdTest : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Turns on the user's consent to pushed ads as soon as this object wakes.
		FTPushAd.UserEnable = true;
	}

}
