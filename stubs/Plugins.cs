// Stand-ins for the outside plug-ins the scripts use, not the plug-ins themselves: the car kit
// (VehicleControl, VehicleCamera), the minimap (MapCanvasController) and the AdMob and StartApp
// ad SDKs, which serve no ads here and write what a player would see as a console line.
using System;
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public bool activeControl;
}

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
}

public class MapCanvasController : MonoBehaviour
{
}

public class AdmobBanner
{
	public static AdmobBanner instance = new AdmobBanner ();
	public void show () { Console.WriteLine ("AdMob banner shown"); }
	public void hide () { Console.WriteLine ("AdMob banner hidden"); }
}

public class AdmobInterstitial
{
	public static AdmobInterstitial instance = new AdmobInterstitial ();
	public void show () { Console.WriteLine ("AdMob interstitial shown"); }
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showSplash () { Console.WriteLine ("StartApp splash shown"); }
	}
}
