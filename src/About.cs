/*
 * Shows a scrolling credits screen drawn with Unity's immediate-mode GUI. The constructor loads
 * the frame sprites and the text lines. The owner then calls OnGUI on each GUI pass to draw and
 * advance the scroll, and calls update to ask whether the info button was released. Everything is
 * laid out in the fixed Main.width by Main.height space and scaled to the real screen, and
 * getFixDownPos maps a touch back into that space.
 */
using UnityEngine;
using System.Collections;

public class About {
	
	private int fontsize=20;
	public Sprite sprite_backgroundtitle;
	public Sprite sprite_background;
	public Sprite sprite_backgrounddown;
	public Sprite sprite_backleft;
	public Sprite sprite_backright;
	public ArrayList al;
	private float show_y;
	
	private Sprite sprite_explainrect;//Info按鈕背景
	private Sprite sprite_explainicon;//Info按鈕圖示
	
	private Vector2 pivotPoint;
	
	/// <summary>
	/// Screen size divided by layout size. OnGUI scales every GUI call by it, so all positions in
	/// this class are layout units.
	/// </summary>
	private Vector2 scale;
	public GUISkin gui;
	Rect rect=new Rect();
	Camera camera;
	
	public About(GUISkin gui,Camera camera){
	scale.x = (float)Screen.width/Main.width;
	scale.y = (float)Screen.height/Main.height;
	// Credits start scrolling from mid-screen in layout units, then wrap to Main.height once
	// scrolled off.
	show_y=Main.height/2;
	
	this.camera=camera;
	this.gui=gui;
	loadText();
	
	sprite_explainrect=new Sprite((Texture2D)AResources.Load("system/button_set00"),1,1);
	sprite_explainrect.setPosition(370, Main.height-sprite_explainrect.getHeight()+30);
	
	sprite_explainicon=new Sprite((Texture2D)AResources.Load("system/button_set01"),2,1);
	sprite_explainicon.setFrame(1);
	sprite_explainicon.setPosition(sprite_explainrect.getX()+53,sprite_explainrect.getY()+53);
	
		sprite_backleft=new Sprite((Texture2D)AResources.Load("info/info_backleft"),1,1);
		
		sprite_background=new Sprite((Texture2D)AResources.Load("info/info_back"),1,1);
		sprite_background.setPosition(sprite_backleft.getWidth(),0);
		
		sprite_backgroundtitle=new Sprite((Texture2D)AResources.Load("info/info_back00"),1,1);
		sprite_backgroundtitle.setPosition(sprite_background.getX(),sprite_background.getY());
		
		sprite_backright=new Sprite((Texture2D)AResources.Load("info/info_backright"),1,1);
		// The panels sit side by side: the left edge, then the centre starting at the left edge's
		// width, then the right edge after the centre.
		sprite_backright.setPosition(sprite_background.getWidth()+sprite_background.getX(),0);
		
		sprite_backgrounddown=new Sprite((Texture2D)AResources.Load("info/info_back01"),1,1);
		sprite_backgrounddown.setPosition(sprite_background.getX(),Main.height-sprite_backgrounddown.getHeight());
		
		
		
	}
	private void loadText(){
		al=new ArrayList();
		al.Add("3D Coin Pusher");
		al.Add("V 1.0");
		al.Add("");
		al.Add("zh_TW");
		
		al.Add("");
		al.Add("Chief Director");
		al.Add("Rowan");
		al.Add("");
		
		al.Add("Deputy Director");
		al.Add("Milo");
		al.Add("");
		
		al.Add("Project Manager");
		al.Add("Tobin");
		al.Add("");
		
		al.Add("Main Game Designer");
		al.Add("Dario");
		al.Add("");
		
		al.Add("Programmer");
		al.Add("Tobin");
		al.Add("");
		
		al.Add("Visual Designer");
		al.Add("Lena");
		al.Add("Omar");
		al.Add("");
		
		al.Add("Sound Engineer");
		al.Add("Pablo");
		al.Add("");
		
		al.Add("Tester");
		al.Add("Hedda");
		al.Add("Ines");
		al.Add("");
		
		al.Add("Marketing Representative");
		al.Add("Vera");
		al.Add("Talia");
		al.Add("Noor");
		al.Add("Freya");
		al.Add("Yara");
		al.Add("Suki");
		al.Add("Cyrus");
		al.Add("");
		
		
	}
	/// <summary>
	/// Returns true only on the frame Fire1 is released inside the info button, testing the release
	/// point after mapping it into layout units.
	/// </summary>
	public bool update(){
		if(Input.GetButtonUp("Fire1")){
			if(sprite_explainrect.isColide(getFixDownPos())){
				return true;
			}
		}
		return false;
	}
	
	public void OnGUI () {
		GUIUtility.ScaleAroundPivot(scale, pivotPoint);
		sprite_background.paint();
		
		// Moves the block up 25 layout units per second. Each of the 40 lines is fontsize+10 = 30
		// high, so the block is 1200 units tall and has left the top 48 seconds after show_y
		// passes zero.
		show_y-=25*Time.deltaTime;
		for(int i=0;i<al.Count;i++){
			rect.x=25;
			rect.y=i*(fontsize+10)+show_y;
			rect.width=Main.width-50;
			rect.height=(fontsize+10);
			GUI.Label(rect,(string)al[i],gui.GetStyle("Label"));
		}
		// The list restarts once its last line, drawn fontsize+10 high, has left the top.
		if(show_y<-al.Count*(fontsize+10)){
		   show_y=Main.height;
		}
		
		// The frame pieces are painted after the text so they cover lines scrolled outside the
		// centre panel.
		sprite_backgroundtitle.paint();
		sprite_backleft.paint();
		sprite_backright.paint();
		
		sprite_explainrect.paint();
		sprite_explainicon.paint();
		sprite_backgrounddown.paint();
	}
	
	public Vector2 getFixDownPos(){
		// Viewport y grows upward while GUI y grows downward, so y is flipped. For example,
		// viewport (0.5, 0.25) becomes (Main.width/2, 0.75*Main.height).
		Vector2 v=camera.ScreenToViewportPoint(Input.mousePosition);
		v.x=v.x*Main.width;
		v.y=(1-v.y)*Main.height;
		return v;
	}
}
