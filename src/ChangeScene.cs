/*
 * Starts loading the scene named in scene as soon as it wakes, and until that load replaces it
 * draws FadeTeture over the whole screen with a centred six-frame loading animation advanced once
 * per OnGUI call.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour
{
	private Sprite sprite_load;

	public Texture FadeTeture;

	public string scene;

	private Rect rect_screen = new Rect(0f, 0f, Screen.width, Screen.height);

	private void Awake()
	{
		this.sprite_load = new Sprite((Texture)Resources.Load("loading"), 6, 1);
		Application.LoadLevelAsync(this.scene);
	}

	public void OnGUI()
	{
		this.drawBackground();
		this.sprite_load.setPosition((Screen.width - this.sprite_load.getWidth()) / 2, (Screen.height - this.sprite_load.getHeight()) / 2);
		this.sprite_load.paint();
		this.sprite_load.nextFrame();
	}

	public void drawBackground()
	{
		GUI.DrawTexture(this.rect_screen, this.FadeTeture);
	}
}
