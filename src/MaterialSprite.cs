using UnityEngine;

/// <summary>
/// The frames of a sheet shown on a 3D object's material: the texture is scaled to one frame and
/// its offset moved onto the frame shown.
/// </summary>
public class MaterialSprite {
	
	private Material material;
	private int columns;
	private int rows;
	private int frame;
	
	public MaterialSprite(Material material,int columns,int rows){
		this.material=material;
		this.columns=columns;
		this.rows=rows;
		material.mainTextureScale=new Vector2(1f/columns,1f/rows);
		setFrame(0);
	}
	
	public void setFrame(int frame){
		this.frame=frame;
		Rect part=Sprite.getFrameRect(frame,columns,rows);
		material.mainTextureOffset=new Vector2(part.x,part.y);
	}
	
	public int getFrame(){
		return frame;
	}
}
