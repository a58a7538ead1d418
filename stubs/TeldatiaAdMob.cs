// Stand-in for the Teldatia ad plug-in, not the plug-in itself: no ad is fetched. It keeps the
// banner type, and records the banner shown, hidden and rotated in Host.events.
using UnityEngine;

public enum TeldatiaBannerType
{
	Phone_320x50,
	Pad_320x250,
	Pad_468x60,
	Pad_728x90,
}

public enum TeldatiaADAlignment
{
	BottomLeft,
	BottomCenter,
	BottomRight,
	TopLeft,
	TopCenter,
	TopRight,
}

public class TeldatiaAdMob
{
	private static TeldatiaAdMob instance;

	public TeldatiaBannerType BannerType;

	public static TeldatiaAdMob Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TeldatiaAdMob();
			}
			return instance;
		}
	}

	public void ShowBanner(TeldatiaADAlignment alignment)
	{
		Host.events.Add("banner " + BannerType + " shown at " + alignment);
	}

	public void HideBanner()
	{
		Host.events.Add("banner hidden");
	}

	public void RotateToOrientaion(DeviceOrientation orientation)
	{
		Host.events.Add("banner rotated to " + orientation);
	}
}
