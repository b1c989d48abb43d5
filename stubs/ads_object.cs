// Stand-in for the ad service behind the main menu's AdsObject prefab (tag "Ads"): it shows no ad and says
// that one was asked for.
using UnityEngine;

public class ads_object : MonoBehaviour
{
	public virtual void showAdInit() { print("ad asked for"); }
}
