// Stand-in for the ad service's plug-in, which can't be had here: it shows no ad, it only says when
// ads would be shown and hidden.
using System;

public class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { TOP, CENTER_HORIZONTAL }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	public static bool isCreate;

	public static void Instantiate(string publisherId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal,
		bool testMode, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		isCreate = true;
	}
	public static void EnableAds() { Console.WriteLine("ads shown"); }
	public static void DisableAds() { Console.WriteLine("ads hidden"); }
}
