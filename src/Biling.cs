/*
 * Runs the in-game purchase screen with the same snapping scroll list as the achievement screen,
 * here a single group of six items. Awake calls GameManager.setVponShow(true), loads the sprites
 * and registers the component as the gesture listener, and OnDestroy sets it back to false. While
 * connect is true, the info button and the list gestures are ignored and the waiting message is
 * drawn. buy checks the 9999 coin cap before asking StoreKitBinding for the product, and otherwise
 * starts the over-limit message timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


//IGB
public class Biling :MonoBehaviour, OnGestureListener {
	private Sprite sprite_background;
	private Sprite sprite_mask;
	private Sprite sprite_backgroundup;
	
	/// <summary>
	/// One group of six description images, one per row. getShowCount reads its length, so it fixes
	/// the list at six rows.
	/// </summary>
	private Sprite[][] sprite_explain=new Sprite[1][];
	
	private Sprite[] sprite_icon;
	private Sprite[] sprite_titlename;
	private Sprite[] sprite_name;
	
	private Sprite sprite_line;
	
	private Sprite sprite_down;
	private Sprite sprite_explainrect;//Info按鈕背景
	private Sprite sprite_explainicon;//Info按鈕圖示
	
	float rollevalue;
	float offy;
	bool scroll;
	
	private Sprite sprite_purchase;//購買框
	private Sprite sprite_purchased;//已購買
	private Sprite sprite_purchaseicon;//購買圖示
	private Sprite sprite_overmoney;//V幣已達上限
	private Sprite sprite_nomoney;//你的V幣
	
	/// <summary>
	/// overmoney and nomoney are countdowns: each message is drawn while its value is above zero,
	/// and each OnGUI pass subtracts Time.fixedDeltaTime.
	/// </summary>
	private float nomoney;//你的V幣
	
	private List<StoreKitTransaction> list ;
	
	private Sprite sprite_connect;//請稍候
	
	
	/// <summary>
	/// Set by a purchase request. It blocks the info button and every gesture callback.
	/// </summary>
	private bool connect;
	
	private int[] xx=new int[]{209,29,72,222,10};
	private int[] yy=new int[]{0,25,51,33,82};
	
	private int start_y=200;
	private int height=105;
	
	int off_bx0=-10;
	int off_by0=-20;
	
	int off_x0=71;
	int off_y0=93;
	int off_x1=76;
	int off_y1=92;
	
	private float overmoney;

	
	private Gesture ge;
	private void Awake(){
		
		GameManager.setVponShow(true);
		this.name="Biling";
		
		sprite_backgroundup=new Sprite((Texture2D)AResources.Load("achievement/system_up"),1,1);
		
		sprite_background=new Sprite((Texture2D)Resources.Load("system_back"),1,1);
		sprite_background.setPosition(0,sprite_backgroundup.getHeight());	
		
		sprite_down=new Sprite((Texture2D)AResources.Load("achievement/system_down"),1,1);
		sprite_down.setPosition(0,sprite_background.getY()+sprite_background.getHeight());	
		
		sprite_mask=new Sprite((Texture2D)AResources.Load("achievement/system_mask"),1,1);
		sprite_mask.setPosition(sprite_background.getX(),sprite_background.getY());
		
		sprite_icon=new Sprite[1];
		sprite_icon[0]=new Sprite((Texture2D)Resources.Load("igb_icon"),6,1);
		
		sprite_titlename=new Sprite[1];
		sprite_titlename[0]=new Sprite((Texture2D)AResources.Load("biling/igb_titlename00"),1,6);

		sprite_name=new Sprite[1];
		sprite_name[0]=new Sprite((Texture2D)Resources.Load("igb_name00"),1,6);
			
		
		sprite_explain[0]=new Sprite[6];
		for(int i=0;i<sprite_explain.Length;i++){
			for(int j=0;j<sprite_explain[i].Length;j++){
				// Each image is placed at (290,350) here once, since paintExplain only paints it.
				sprite_explain[i][j]=new Sprite((Texture2D)AResources.Load("biling/igb_infoname"+i+j),1,1);
				sprite_explain[i][j].setPosition(290,350);
			}
		}
		
		sprite_line=new Sprite((Texture2D)AResources.Load("achievement/system_line"),1,1);
		
		sprite_explainrect=new Sprite((Texture2D)AResources.Load("system/button_set00"),1,1);
		sprite_explainrect.setPosition(310, Main.height-sprite_explainrect.getHeight());
		
		sprite_explainicon=new Sprite((Texture2D)AResources.Load("system/button_set01"),2,1);
		sprite_explainicon.setFrame(1);
		sprite_explainicon.setPosition(sprite_explainrect.getX()+(sprite_explainrect.getWidth()-sprite_explainicon.getWidth())/2,
			sprite_explainrect.getY()+(sprite_explainrect.getHeight()-sprite_explainicon.getHeight())/2);
		
		sprite_purchase=new Sprite((Texture2D)AResources.Load("biling/igb_buy"),2,1);
		sprite_purchase.setPosition(290,200);

		sprite_purchased=new Sprite((Texture2D)AResources.Load("biling/igb_buy01"),1,1);
		sprite_purchased.setPosition(sprite_purchase.getX()+30,sprite_purchase.getY()+70);
		
		sprite_purchaseicon=new Sprite((Texture2D)AResources.Load("biling/igb_buy00"),1,1);
		
		sprite_overmoney=new Sprite((Texture2D)AResources.Load("biling/igb_message00"),1,1);
		sprite_overmoney.setPosition((Main.width-sprite_overmoney.getWidth())/2,(Main.height-sprite_overmoney.getHeight())/2);
		
		sprite_connect=new Sprite((Texture2D)AResources.Load("biling/igb_message01"),1,1);
		sprite_connect.setPosition((Main.width-sprite_connect.getWidth())/2,(Main.height-sprite_connect.getHeight())/2);

		
		sprite_nomoney=new Sprite((Texture2D)AResources.Load("biling/igb_message02"),1,1);
		sprite_nomoney.setPosition((Main.width-sprite_connect.getWidth())/2,(Main.height-sprite_connect.getHeight())/2);

		ge=(Gesture)GameObject.Find("Gesture").GetComponent("Gesture");
		ge.addListenerOnly(this);
		offy=height*2;
	}
	public void OnDestroy(){
		GameManager.setVponShow(false);
	}
	
	public bool isOverMoney(int count){
		// The cap is inclusive: money 9990 plus 9 reaches 9999 and is allowed, while plus 10 gives
		// 10009 and is refused.
		int resultMoney=CPlayerInfo.getInstance().money+count;
		
		if(resultMoney>9999){
			return true;
		}else{
			return false;
		}
	}
	
	void Update(){
		if(Input.GetButtonDown("Fire1")&&!connect){
			if(sprite_explainrect.isColide(Gesture.getInstance().getFixDownPos())){
				MainGame.mg.mp.playSE(MainGame.mg.ac_button);
				// The time scale is set back to 1 before the screen is destroyed, and the return
				// skips the purchase check for this tap.
				Time.timeScale=1;
				Destroy(this.gameObject);
				return ;
			}
			
			if(sprite_purchase.isColide(Gesture.getInstance().getFixDownPos())){
				// A tap on the purchase box saves the player info.
				CPlayerInfo.getInstance().save();
			}
		}
	}
	private void buy(int  money,string message){
		if(!isOverMoney(money)){
			// Requests quantity 1 of the product named by message, and connect then locks input.
			StoreKitBinding.purchaseProduct(message, 1);
			connect=true;
		}else{
			// Starts the over-limit message with 3 on its countdown.
			overmoney=3;
		}
	}
	void OnGUI () {
		MainGame.mg.scaleToScreen();
		
		sprite_background.paint();
		
		
		// Rows, momentum and snapping work as on the achievement screen, with getShowCount rows.
		for(int i=0;i<getShowCount();i++){
			int x=0;
			int y=getShowY(i);
			
			paintArch(x,y,i);
			
			
		}
		
		if(!scroll){
			if(Math.Abs(rollevalue)>1){
				addOffy(rollevalue/20);
				rollevalue=rollevalue-rollevalue/20;
			}else{
				if(offy%height!=0){
					fixRoate();
				}
			}
		}
		
		sprite_mask.paint();

		sprite_down.paint();
		
		paintExplain();
		
		
		sprite_explainrect.paint();
		sprite_explainicon.paint();
		
		sprite_backgroundup.paint();
		
		paintKind();
		
		sprite_purchase.paint();
		
		// The messages are painted last so they lie over the list and buttons.
		if(overmoney>0){
			overmoney-=Time.fixedDeltaTime;
			sprite_overmoney.paint();
		}
		
		if(nomoney>0){
			nomoney-=Time.fixedDeltaTime;
			sprite_nomoney.paint();
		}
		
		if(connect){
			sprite_connect.paint();
		}
	}
	
	
	private void paintKind(){
		sprite_backgroundup.paint();
	}
	public void paintExplain(){
		// The index stays within 0 to 5 because addOffy caps offy at 525.
		int index=getIndex();
		sprite_explain[0][index].paint();
	}
	
	private int getMaxOffy(int count){
		return (count-1)*height;
	}
	private void addOffy(float value){
		// The maximum offset is (6-1)*105 = 525.
		int max=getMaxOffy(getShowCount());
		offy+=value;
		if(offy>max){
			offy=max;
		}else if(offy<0){
			offy=0;
		}
		
	}
	private int getShowCount(){
		return sprite_explain[0].Length;
	}
	private void paintArch(int x,int y,int i){
		// Title and name use fixed y offsets 15 and 50 instead of yy. All three sheets have six
		// frames, one per row.
		sprite_titlename[0].setFrame(i);
		sprite_titlename[0].setPosition(x+xx[1],y+15);
		sprite_titlename[0].paint();
		
		sprite_name[0].setFrame(i);
		sprite_name[0].setPosition(x+xx[2],y+50);
		sprite_name[0].paint();
		
		sprite_icon[0].setFrame(i);
		sprite_icon[0].setPosition(x+xx[3],y+yy[3]);
		sprite_icon[0].paint();
		
		sprite_line.setPosition(x+xx[4],y+yy[4]);
		sprite_line.paint();
		
	}
	
	
	private bool isShowNew(int index){
		if(CPlayerInfo.getInstance().achievement[0][index]==1){
			return true;
		}else{
			return false;
		}
	}
	

	public bool onDown(Vector2 mousePos)
	{
		// Each gesture callback returns early while connect is set, so the list cannot move during
		// a purchase.
		if(connect){
			return false;
		}
		rollevalue=0;
		return false;
	}

	public bool onUp(Vector2 mousePos)
	{
		if(connect){
			return false;
		}
		if(scroll){
			fixRoate();
			
		}
		scroll=false;
		return false;
	}
	
	private void fixRoate(){
		// Same snapping rule: a remainder above 52 moves to the next row, otherwise the list moves
		// back.
		float fixoffy=offy%height;
		if(Math.Abs(fixoffy)>height/2){
			rollevalue=height-fixoffy;
		}else{
			rollevalue=-fixoffy;
		}
	}

	public void onShowPress(Vector2 e)
	{
	}

	public void onLongPress(Vector2 e)
	{
	}
	
	public bool onScroll(Vector2 e1,Vector2 e2,float distanceX,float distanceY)
	{
		if(connect){
			return false;
		}
		scroll=true;
		addOffy(-distanceY);
		return false;
	}

	public bool onFling(Vector2 e1,Vector2 e2,float velocityX,float velocityY)
	{
		if(connect){
			return false;
		}
		scroll=false;
		rollevalue=-velocityY;
		return false;
	}

	public bool onSingleTapUp(Vector2 e)
	{
		return false;
	}
	
	public int getIndex(){
		// Nearest row, with halves rounding to even.
		return (int)Math.Round(offy/height);
	}
	
	public int getShowY(int index){
		return sprite_background.getY()+index*height+start_y-(int)offy;
		
	}
	
}
