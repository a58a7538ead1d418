/*
 * Draws an immediate-mode GUI test panel for the TeldatiaAdMob singleton. The panel has a label
 * with the current banner type and buttons that pick a banner size, show the banner at one of six
 * alignments, rotate to a device orientation, or hide the banner.
 */
using UnityEngine;

/// <summary>
/// Teldatia ad test.
/// </summary>
public class TeldatiaADTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Draws the test buttons.
	/// </summary>
	void  OnGUI(){

		// Drawn before the buttons, so a size picked in this OnGUI call appears in the label on
		// the next call.
		GUI.Label(new Rect(200,400,100,50),TeldatiaAdMob.Instance.BannerType.ToString());

		// GUI.Button returns true only in the call where it is clicked, so each action runs once
		// per click.
		if(GUI.Button(new Rect(0,100,100,50),"Pad_320x250")){
			
			TeldatiaAdMob.Instance.BannerType = TeldatiaBannerType.Pad_320x250;
		}

		if(GUI.Button(new Rect(0,160,100,50),"Pad_468x60")){
			
			TeldatiaAdMob.Instance.BannerType = TeldatiaBannerType.Pad_468x60;
		}

		if(GUI.Button(new Rect(0,220,100,50),"Pad_728x90")){
			
			TeldatiaAdMob.Instance.BannerType = TeldatiaBannerType.Pad_728x90;
		}

		if(GUI.Button(new Rect(0,280,100,50),"Phone_320x50")){
			
			TeldatiaAdMob.Instance.BannerType = TeldatiaBannerType.Phone_320x50;
		}

		// Columns sit 130 pixels apart at fixed pixel positions that are not scaled to the screen
		// size.
		if(GUI.Button(new Rect(130,100,100,50),"Open BottomLeft")){
			
			TeldatiaAdMob.Instance.ShowBanner(TeldatiaADAlignment.BottomLeft);
		}
		
		if(GUI.Button(new Rect(130,160,100,50),"Open BottomCenter")){
			
			TeldatiaAdMob.Instance.ShowBanner(TeldatiaADAlignment.BottomCenter);
		}
		
		if(GUI.Button(new Rect(130,220,100,50),"Open BottomRight")){
			
			TeldatiaAdMob.Instance.ShowBanner(TeldatiaADAlignment.BottomRight);
		}
		
		if(GUI.Button(new Rect(130,280,100,50),"Open TopLeft")){
			
			TeldatiaAdMob.Instance.ShowBanner(TeldatiaADAlignment.TopLeft);
		}
		if(GUI.Button(new Rect(130,340,100,50),"Open TopCenter")){
			
			TeldatiaAdMob.Instance.ShowBanner(TeldatiaADAlignment.TopCenter);
		}
		
		if(GUI.Button(new Rect(130,400,100,50),"Open Topight")){
			
			TeldatiaAdMob.Instance.ShowBanner(TeldatiaADAlignment.TopRight);
		}

		// The third column passes a DeviceOrientation to RotateToOrientaion.
		if(GUI.Button(new Rect(260,100,100,50),"Portrait")){
			
			TeldatiaAdMob.Instance.RotateToOrientaion(UnityEngine.DeviceOrientation.Portrait);
		}
		if(GUI.Button(new Rect(260,160,100,50),"LandscapeLeft")){
			
			TeldatiaAdMob.Instance.RotateToOrientaion(UnityEngine.DeviceOrientation.LandscapeLeft);
		}
		if(GUI.Button(new Rect(260,220,100,50),"LandscapeRight")){
			
			TeldatiaAdMob.Instance.RotateToOrientaion(UnityEngine.DeviceOrientation.LandscapeRight);
		}
		if(GUI.Button(new Rect(390,100,100,50),"Close")){
			
			TeldatiaAdMob.Instance.HideBanner();
		}
	}
}
