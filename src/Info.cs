/*
 * Scrolls credits upward from the bottom of the screen over a fitted background, and returns to
 * TitleSceneName on the back button or Escape. Name holds every name in one list, with the equals
 * string ending the group that follows each Title entry.
 */
using System;
using UnityEngine;

public class Info : MonoBehaviour
{
	public string TitleSceneName;

	public float TitleSpace;

	public float NameSpace;

	public string equals;

	public Texture2D Background;

	public string[] Title;

	public string[] Name;

	public GUIStyle TextStyle;

	private GUIStyle StyleBack = new GUIStyle();

	private Rect screensize;

	private Rect TextPosition;

	public Rect Button_MenuList_Back;

	private void Awake()
	{
		this.screensize = new Rect(0f, 0f, this.Background.width, this.Background.height);
		this.TextPosition = new Rect(0f, Screen.height, Screen.width, 200f);
	}

	private void Start()
	{
	}

	/// <summary>
	/// The credits rise 25 layout units a second.
	/// </summary>
	private void Update()
	{
		this.TextPosition.y -= CFitScreen.GetFitY(25f * Time.deltaTime);
	}

	private void OnGUI()
	{
		int nameIndex = 0;
		GUI.DrawTexture(CFitScreen.GetFitScreen(this.screensize), this.Background);
		Rect rect = this.TextPosition;
		for (int i = 0; i < this.Title.Length; i++)
		{
			GUI.Label(rect, this.Title[i], this.TextStyle);
			rect.y += this.NameSpace;
			// Example: Title {A, B} and Name {x, y, equals, z} give A, x, y, then B, z; the index
			// steps past the separator.
			while (nameIndex < this.Name.Length && !this.Name[nameIndex].Equals(this.equals))
			{
				GUI.Label(rect, this.Name[nameIndex], this.TextStyle);
				rect.y += this.NameSpace;
				nameIndex++;
			}
			nameIndex++;
			rect.y += this.TitleSpace;
		}
		// Once the last line is above the top, the text restarts from the bottom.
		if (rect.y < -this.TitleSpace)
		{
			this.TextPosition.y = Screen.height;
		}
		if (GUI.Button(CFitScreen.GetFitScreen(this.Button_MenuList_Back), string.Empty, this.StyleBack) || Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(this.TitleSceneName);
		}
	}
}
