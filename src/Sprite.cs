using UnityEngine;

/// <summary>
/// A sheet of equal frames drawn with GUI in 480x800 layout units; frames are counted row by row
/// from the top-left.
/// </summary>
public class Sprite {
	
	private Texture texture;
	private int columns;
	private int rows;
	private int frame;
	private int x;
	private int y;
	
	public Sprite(Texture texture,int columns,int rows){
		this.texture=texture;
		this.columns=columns;
		this.rows=rows;
	}
	
	public void setPosition(int x,int y){
		this.x=x;
		this.y=y;
	}
	
	public int getX(){
		return x;
	}
	
	public int getY(){
		return y;
	}
	
	public int getWidth(){
		return texture.width/columns;
	}
	
	public int getHeight(){
		return texture.height/rows;
	}
	
	public void setFrame(int frame){
		this.frame=frame;
	}
	
	/// <summary>
	/// Wraps to the first frame after the last one.
	/// </summary>
	public void nextFrame(){
		frame=(frame+1)%(columns*rows);
	}
	
	public void paint(){
		GUI.DrawTextureWithTexCoords(new Rect(x,y,getWidth(),getHeight()),texture,getFrameRect(frame,columns,rows));
	}
	
	/// <summary>
	/// The frame's part of a columns x rows sheet in texture coordinates, which count from the
	/// bottom-left, so row 0 is the top one.
	/// </summary>
	public static Rect getFrameRect(int frame,int columns,int rows){
		return new Rect((float)(frame%columns)/columns,1f-(float)(frame/columns+1)/rows,1f/columns,1f/rows);
	}
	
	public bool isColide(Vector2 point){
		return new Rect(x,y,getWidth(),getHeight()).Contains(point);
	}
	
	/// <summary>
	/// Draws the decimal digits of value with frames 0-9, the last digit at the position and each
	/// earlier one a frame width further left; returns how many digits it drew.
	/// </summary>
	public int paintNumber(int value){
		int oldx=x;
		int count=0;
		do{
			setFrame(value%10);
			paint();
			value/=10;
			x-=getWidth();
			count++;
		}while(value>0);
		x=oldx;
		return count;
	}
}
