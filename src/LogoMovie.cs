/*
 * Shows a language picker over a black fade unless a language is already chosen, then plays the
 * intro movie once and instantiates the ChangeScene prefab set to load Title. alanguage is cleared
 * when its Update returns true, so the movie starts on the next frame.
 */
using System;
using UnityEngine;

public class LogoMovie : MonoBehaviour
{
	public GameObject changescene;

	public ALanguage alanguage;

	private bool isplay;

	public Texture fadetexture;

	private Rect rect_screen = new Rect(0f, 0f, Screen.width, Screen.height);

	private void Awake()
	{
		this.fadetexture = (Texture)Resources.Load("fade_black");
		this.alanguage = new ALanguage();
		if (this.alanguage.isSelectLanaguage())
		{
			this.alanguage = null;
		}
		else
		{
			this.alanguage.Awake();
		}
	}

	private void Update()
	{
		if (this.alanguage != null)
		{
			if (this.alanguage.Update())
			{
				this.alanguage = null;
			}
		}
		else if (!this.isplay)
		{
			this.isplay = true;
			iPhoneUtils.PlayMovie("480x800.mp4", Color.black, iPhoneMovieControlMode.Hidden);
			this.changescene.GetComponent<ChangeScene>().scene = "Title";
			UnityEngine.Object.Instantiate(this.changescene);
		}
	}

	private void OnGUI()
	{
		GUI.DrawTexture(this.rect_screen, this.fadetexture);
		if (this.alanguage != null)
		{
			this.alanguage.OnGUI();
		}
	}
}
