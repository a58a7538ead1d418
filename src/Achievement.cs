/*
 * Runs the achievement screen: three tabs, each listing one group of the player's achievements
 * from CPlayerInfo.achievement[kind] in a vertical list that snaps to rows 105 units tall. Awake
 * loads the sprites and registers the component as the gesture listener. The gesture callbacks
 * then move offy directly while dragging or seed rollevalue on a fling, and OnGUI spends that
 * momentum, snaps to a row and paints the list, tabs, description and counters. A value above 0
 * counts as earned and 1 marks it new. Pressing the info button turns every 1 into 2 and destroys
 * the screen.
 */
using UnityEngine;
using System;

class Achievement :MonoBehaviour, OnGestureListener {
	
	
	/// <summary>
	/// Selected tab, 0 to 2. It picks the achievement array, the name sheets, the description
	/// images and the explain_id table.
	/// </summary>
	private int kind;
	private Sprite[] sprite_kindtext=new Sprite[2];
	private Sprite sprite_background;
	private Sprite sprite_mask;
	private Sprite sprite_backgroundup;
	private Sprite sprite_kindbutton;
	
	/// <summary>
	/// The name sheets hold 6, 8 and 15 frames per tab, one per row, matching the lengths of
	/// explain_id0, explain_id1 and explain_id2.
	/// </summary>
	private Sprite[] sprite_name1=new Sprite[3];
	private Sprite[] sprite_name2=new Sprite[3];
	private Sprite sprite_icon;
	private Sprite sprite_line;
	
	private Sprite sprite_down;
	private Sprite sprite_new;
	private Sprite sprite_explainrect;//Info按鈕背景
	private Sprite sprite_explainicon;//Info按鈕圖示
	
	/// <summary>
	/// rollevalue is the remaining scroll distance, and OnGUI applies a twentieth of it per pass
	/// while no drag is active. offy is the scroll offset, kept within 0 to (rows-1)*height. scroll
	/// is true during a drag.
	/// </summary>
	float rollevalue;
	float offy;
	bool scroll;
	private Sprite sprite_messageicon;//Archievement按鈕圖示
	private Sprite sprite_messagerect;//Archievement按鈕背景
	private Sprite[][] sprite_explain=new Sprite[3][];
	private Sprite sprite_text;
	private Sprite sprite_number;
	private Sprite sprite_slottext;
	private Sprite sprite_slotnumber;
	
	/// <summary>
	/// Offsets within a row, in order: new badge, title, name, status icon, separator line.
	/// </summary>
	private int[] xx=new int[]{209,10,10,221,8};
	private int[] yy=new int[]{0,25,51,33,82};
	
	private int start_y=200;
	private int height=105;
	public int axx=0;
	public int ayy=0;
	
	/// <summary>
	/// These map a row index to an image in sprite_explain[kind], so rows can share a description;
	/// for example, tab 2 row 3 shows image 0. The largest entries, 1, 7 and 9, stay within the 2,
	/// 8 and 10 images loaded per tab.
	/// </summary>
	int[] explain_id0=new int[]{0,0,0,1,1,1};
	int[] explain_id1=new int[]{0,1,2,3,4,5,6,7};
	int[] explain_id2=new int[]{0,1,2,0,1,3,4,5,6,7,8,0,4,9,7};
	
	/// <summary>
	/// Offset of a tab button from its third of the width. The label offsets below differ for the
	/// unselected (x0, y0) and selected (x1, y1) label sheets.
	/// </summary>
	int off_bx0=-10;
	int off_by0=-20;
	
	int off_x0=71;
	int off_y0=93;
	int off_x1=76;
	int off_y1=92;
	private void Awake(){
		this.name="Achievement";
		
		sprite_backgroundup=new Sprite((Texture2D)AResources.Load("achievement/system_up"),1,1);
		
		sprite_background=new Sprite((Texture2D)AResources.Load("achievement/system_back"),1,1);
		sprite_background.setPosition(0,sprite_backgroundup.getHeight());	
	
		sprite_down=new Sprite((Texture2D)AResources.Load("achievement/system_down"),1,1);
		sprite_down.setPosition(0,sprite_background.getY()+sprite_background.getHeight());
		
		sprite_mask=new Sprite((Texture2D)AResources.Load("achievement/system_mask"),1,1);
		sprite_mask.setPosition(sprite_background.getX(),sprite_background.getY());
		
		sprite_kindbutton=new Sprite((Texture2D)AResources.Load("achievement/button_set04"),2,1);
		
		sprite_kindtext[0]=new Sprite((Texture2D)AResources.Load("achievement/button_set05"),5,1);
		sprite_kindtext[1]=new Sprite((Texture2D)AResources.Load("achievement/button_set06"),5,1);
		
	
		sprite_icon=new Sprite((Texture2D)AResources.Load("achievement/system_icon"),4,1);
		
		sprite_name1[0]=new Sprite((Texture2D)AResources.Load("achievement/system_titlename00"),1,6);
		sprite_name1[1]=new Sprite((Texture2D)AResources.Load("achievement/system_titlename01"),1,8);
		sprite_name1[2]=new Sprite((Texture2D)AResources.Load("achievement/system_titlename02"),1,15);
			
		sprite_name2[0]=new Sprite((Texture2D)AResources.Load("achievement/system_name00"),1,6);
		sprite_name2[1]=new Sprite((Texture2D)AResources.Load("achievement/system_name01"),1,8);
		sprite_name2[2]=new Sprite((Texture2D)AResources.Load("achievement/system_name02"),1,15);
		
		sprite_explain[0]=new Sprite[2];
		sprite_explain[0][0]=new Sprite((Texture2D)AResources.Load("achievement/system_effectname0000"),1,1);
		sprite_explain[0][1]=new Sprite((Texture2D)AResources.Load("achievement/system_effectname0001"),1,1);
		
		sprite_explain[1]=new Sprite[8];
		for(int i=0;i<sprite_explain[1].Length;i++){
		sprite_explain[1][i]=new Sprite((Texture2D)AResources.Load("achievement/system_effectname010"+i),1,1);
		}
		sprite_explain[2]=new Sprite[10];
		for(int i=0;i<sprite_explain[2].Length;i++){
		sprite_explain[2][i]=new Sprite((Texture2D)AResources.Load("achievement/system_effectname020"+i),1,1);
		}
		sprite_line=new Sprite((Texture2D)AResources.Load("achievement/system_line"),1,1);
		
		sprite_new=new Sprite((Texture2D)AResources.Load("achievement/system_new"),1,1);
		
		sprite_explainrect=new Sprite((Texture2D)AResources.Load("system/button_set00"),1,1);
		sprite_explainrect.setPosition(310, Main.height-sprite_explainrect.getHeight());
		
		sprite_explainicon=new Sprite((Texture2D)AResources.Load("system/button_set01"),2,1);
		sprite_explainicon.setFrame(1);
		sprite_explainicon.setPosition(sprite_explainrect.getX()+53,sprite_explainrect.getY()+53);
		
		//小燈部分
		sprite_messagerect=new Sprite((Texture2D)AResources.Load("achievement/system_light01"),1,1);
		sprite_messagerect.setPosition(Main.width-sprite_messagerect.getWidth()+10,
			sprite_backgroundup.getHeight()+sprite_messagerect.getHeight()/2);
		
		
		sprite_messageicon=new Sprite((Texture2D)AResources.Load("achievement/system_light02"),3,1);
		sprite_messageicon.setPosition(sprite_messagerect.getX()+(sprite_messagerect.getWidth()-sprite_messageicon.getWidth())/2,
			sprite_messagerect.getY()+(sprite_messagerect.getHeight()-sprite_messageicon.getHeight())/2);
		
		
		sprite_text=new Sprite((Texture2D)AResources.Load("achievement/system_got"),1,1);
		sprite_text.setPosition(295,550);
		
		sprite_number=new Sprite((Texture2D)AResources.Load("achievement/system_gotnumber"),11,1);//your POWER-UP COINS記數
		
		sprite_slottext=new Sprite((Texture2D)AResources.Load("achievement/system_number00"),1,1);
		
		sprite_slotnumber=new Sprite((Texture2D)AResources.Load("achievement/system_number01"),11,1);
		
		Gesture ge=(Gesture)GameObject.Find("Gesture").GetComponent("Gesture");
		ge.addListenerOnly(this);

		
		// Starts with row 2 selected.
		offy=height*2;
		
		
	}
	void Update(){
		if(Input.GetButtonDown("Fire1")){
			if(sprite_explainrect.isColide(Gesture.getInstance().getFixDownPos())){
				MainGame.mg.mp.playSE(MainGame.mg.ac_button);
				// Every new entry (1) across all tabs becomes seen (2), so isShowNew stops
				// flagging it.
				byte[][] achievement=CPlayerInfo.getInstance().achievement;

				for(int i=0;i<achievement.Length;i++){
					for(int j=0;j<achievement[i].Length;j++){
						if(achievement[i][j]==1){
							achievement[i][j]=2;
						}
					}
				}
				
				Destroy(this.gameObject);
			}
		}
	}
	void OnGUI () {
		MainGame.mg.scaleToScreen();

		sprite_background.paint();
		
		sprite_text.paint();
		sprite_number.setPosition(sprite_text.getX()+170,sprite_text.getY()+25);
		sprite_number.paintNumber(CPlayerInfo.getInstance().normalcount);
		
		sprite_number.setPosition(sprite_text.getX()+170,sprite_text.getY()+60);
		sprite_number.paintNumber(CPlayerInfo.getInstance().slivercount);
		
		
		sprite_number.setPosition(sprite_text.getX()+170,sprite_text.getY()+95);
		sprite_number.paintNumber(CPlayerInfo.getInstance().goldcount);
		
		for(int i=0;i<CPlayerInfo.getInstance().achievement[kind].Length;i++){
			int x=0;
			int y=getShowY(i);
			
			paintArch(sprite_name1[kind],sprite_name2[kind],x,y,i);
			
			
		}
		
		if(!scroll){
			// Momentum decays geometrically. For example, rollevalue 100 moves 5 units and leaves
			// 95, then moves 4.75, and so on, covering nearly the full 100. Once it is within 1, a
			// position between rows gets a fresh rollevalue from fixRoate that pulls it to the
			// nearest row.
			if(Math.Abs(rollevalue)>1){
				addOffy(rollevalue/20);
				rollevalue=rollevalue-rollevalue/20;
			}else{
				if(offy%height!=0){
					fixRoate();
				}
			}
		}
		
		// The mask, tabs and frame are painted after the list so they lie over it.
		sprite_mask.paint();
		
		paintKind();

		sprite_down.paint();
		
		paintExplain();
		
		paintMessage();
		
		sprite_explainrect.paint();
		sprite_explainicon.paint();
		
	}
	
	
	private void paintKind(){
		sprite_backgroundup.setPosition(0,0);
		sprite_backgroundup.paint();
		
		for(int i=0;i<3;i++){
			// Tabs sit at thirds of Main.width. onDown rebuilds the same positions for hit
			// testing, because the single sprite_kindbutton is moved for each tab.
			int x=Main.width*i/3;
			int y=0;
			if(kind==i){
				sprite_kindbutton.setFrame(1);
			}else{
				
				sprite_kindbutton.setFrame(0);
			}
			
			sprite_kindbutton.setPosition(x+off_bx0,y+off_by0);
		
			
			sprite_kindbutton.paint();
			
			sprite_kindtext[0].setFrame(i);
			sprite_kindtext[1].setFrame(i);
			
			
			if(kind==i){
				sprite_kindtext[1].setPosition(sprite_kindbutton.getX()+off_x1,sprite_kindbutton.getY()+off_y1);
				sprite_kindtext[1].paint();
			}else{
				sprite_kindtext[0].setPosition(sprite_kindbutton.getX()+off_x0,sprite_kindbutton.getY()+off_y0);
				sprite_kindtext[0].paint();
			}
		}
		
		
	}
	public void paintExplain(){
		int x=290;
		int y=350;
		
		Sprite[] sprites=sprite_explain[kind];
		int index=getIndex();
		
		int[] exp_index=null;
		
		switch(kind){
			
			case 0:
				exp_index=explain_id0;
				break;
			case 1:
				exp_index=explain_id1;
				break;
			case 2:
				exp_index=explain_id2;
				break;
		}
		
		// getIndex gives the row nearest the scroll position, so the description follows the row
		// that snaps to start_y.
		Sprite sp=sprites[exp_index[index]];
		sp.setPosition(x+10,y);
		sp.paint();
		
		if(kind==1){
			sprite_slottext.setPosition(300,475);
			sprite_slottext.paint();
			
			CPlayerInfo info=CPlayerInfo.getInstance();
			// On the second tab each row also shows its progress: the player's current count
			// against the target passed second. For example, row 0 compares slotcount with 50.
			switch(index){
			case 0:
				paintCount(info.slotcount,50);
				break;
			case 1:
				paintCount(info.getEventKindCount(),10);
				break;
			case 2:
				paintCount(info.eventkind[9],20);
				break;
			case 3:
				paintCount(info.eventkind[5],30);
				break;
			case 4:
				paintCount(info.eventkind[2],40);
				break;
			case 5:
				paintCount(info.eventkind[6],30);
				break;
			case 6:
				paintCount(info.lightcount,1);
				break;
			case 7:
				paintCount(info.lightcount,500);
				break;
			}
			
		}

	}
	private void paintCount(int now,int all){
		int x=460;
		int y=500;

		
		sprite_slotnumber.setPosition(x,y);
		// The value paintNumber returns for the total sets the spacing. Frame 10 goes count glyph
		// widths left of x, and now goes one more width further left, so the pair is laid out
		// leftward from x = 460.
		int count=sprite_slotnumber.paintNumber(all);
		sprite_slotnumber.setPosition(x-count*sprite_slotnumber.getWidth(),y);
		sprite_slotnumber.setFrame(10);
		sprite_slotnumber.paint();
		
		sprite_slotnumber.setPosition(x-(count+1)*sprite_slotnumber.getWidth(),y);
		sprite_slotnumber.paintNumber(now);
	}
	
	private int getMaxOffy(int count){
		// For example, 6 rows give 525, which brings the last row to start_y.
		return (count-1)*height;
	}
	private void addOffy(float value){
		int max=getMaxOffy(CPlayerInfo.getInstance().achievement[kind].Length);
		offy+=value;
		if(offy>max){
			offy=max;
		}else if(offy<0){
			offy=0;
		}
	}
	
	private void paintArch(Sprite sprite_name1,Sprite sprite_name2,int x,int y,int index){
		
		if(isShowNew(index)){
			sprite_new.setPosition(x+xx[0],y+yy[0]);
			sprite_new.paint();
		}
		
		sprite_name1.setFrame(index);
		sprite_name1.setPosition(x+xx[1],y+yy[1]);
		sprite_name1.paint();
		
		sprite_name2.setFrame(index);
		sprite_name2.setPosition(x+xx[2],y+yy[2]);
		sprite_name2.paint();
		
		
		// Icon frame 0 marks an unearned row. Earned rows use frame kind+1, one frame per tab.
		if(CPlayerInfo.getInstance().achievement[kind][index]>0){
			sprite_icon.setFrame(kind+1);
		}else{
			sprite_icon.setFrame(0);
		}
		sprite_icon.setPosition(x+xx[3],y+yy[3]);
		sprite_icon.paint();
		
		sprite_line.setPosition(x+xx[4],y+yy[4]);
		sprite_line.paint();
		
	}

	public void paintMessage(){
		sprite_messagerect.paint();
		
		int index=getIndex();
		// The lamp's frame is the state of the selected row, using the sheet's three frames.
		sprite_messageicon.setFrame(CPlayerInfo.getInstance().achievement[kind][index]);
		sprite_messageicon.paint();
	
	}
	
	
	private bool isShowNew(int index){
		if(CPlayerInfo.getInstance().achievement[kind][index]==1){
			return true;
		}else{
			return false;
		}
	}
	
	private void setKind(int kind){
		this.kind=kind;
	}
	
	public bool onDown(Vector2 mousePos)
	{
		rollevalue=0;
		for(int i=0;i<3;i++){
			int x=Main.width*i/3;
			int y=0;
			sprite_kindbutton.setPosition(x+off_bx0,y+off_by0);
			if(sprite_kindbutton.isColide(Gesture.getInstance().getFixDownPos())){
				MainGame.mg.mp.playSE(MainGame.mg.ac_button);
				
				// addOffy(0) only re-clamps offy to the new tab's length; for example, offy 1470
				// on tab 2 becomes 525 on tab 0.
				kind=i;
				addOffy(0);
				break;
			}
		}
		return false;
	}

	public bool onUp(Vector2 mousePos)
	{
		
		// Only a drag snaps on release. A fling leaves scroll false, and its momentum snaps later
		// in OnGUI.
		if(scroll){
			fixRoate();
			
		}
		scroll=false;
		return false;
	}
	
	private void fixRoate(){
		// offy is never negative, so fixoffy lies in 0 to 104. Past height/2 = 52 the list heads
		// to the next row, otherwise back. For example, offy 250 gives 40 and rollevalue -40,
		// while offy 280 gives 70 and +35.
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
		scroll=true;
		addOffy(-distanceY);
		return false;
	}

	public bool onFling(Vector2 e1,Vector2 e2,float velocityX,float velocityY)
	{
		scroll=false;
		// The fling's velocity becomes the remaining distance, which OnGUI spends a twentieth at a
		// time.
		rollevalue=-velocityY;
		return false;
	}

	public bool onSingleTapUp(Vector2 e)
	{
		return false;
	}
	
	public int getIndex(){
		// Math.Round rounds halves to even, so offy 52.5 gives 0 and 157.5 gives 2.
		return (int)Math.Round(offy/height);
	}
	
	public int getShowY(int index){
		// Row i sits start_y below the top of the background when offy is i*height, so the
		// selected row always lands in the same place.
		return sprite_background.getY()+index*height+start_y-(int)offy;
		
	}
	
}
