// Stand-ins for the two plugins the scripts talk to: the touch-joystick asset's event argument and
// the ad plugin that receives showInterstitial on "AdmobVNTISInterstitialObject" (no ad is shown).
using UnityEngine;

public class MovingJoystick
{
	public Vector2 joystickAxis;
}

public class InterstitialAd : MonoBehaviour
{
	public int requests;

	public void showInterstitial()
	{
		requests++;
		Debug.Log("interstitial requested (stand-in: no ad is shown)");
	}
}
