using UnityEngine;

/// <summary>
/// Reads Fire1 and the pointer each frame and tells its one listener the gestures, in layout units.
/// </summary>
public class Gesture : MonoBehaviour {
	
	private static Gesture instance;
	
	/// <summary>
	/// Layout units a second above which a release still moving counts as a fling.
	/// </summary>
	public float flingvelocity=200;
	
	private OnGestureListener listener;
	private Vector2 downpos;
	private Vector2 lastpos;
	private Vector2 velocity;
	private bool moved;
	
	void Awake(){
		instance=this;
	}
	
	public static Gesture getInstance(){
		return instance;
	}
	
	public void addListenerOnly(OnGestureListener listener){
		this.listener=listener;
	}
	
	public Vector2 getFixDownPos(){
		return GameManager.getFixDownPos();
	}
	
	void Update(){
		if(listener==null){
			return;
		}
		Vector2 pos=getFixDownPos();
		if(Input.GetButtonDown("Fire1")){
			downpos=lastpos=pos;
			velocity=Vector2.zero;
			moved=false;
			listener.onDown(pos);
		}else if(Input.GetButton("Fire1")){
			Vector2 move=pos-lastpos;
			velocity=move/Time.deltaTime;
			lastpos=pos;
			if(move.x!=0||move.y!=0){
				moved=true;
				listener.onScroll(downpos,pos,move.x,move.y);
			}
		}else if(Input.GetButtonUp("Fire1")){
			if(moved&&velocity.magnitude>flingvelocity){
				listener.onFling(downpos,pos,velocity.x,velocity.y);
			}
			listener.onUp(pos);
			if(!moved){
				listener.onSingleTapUp(pos);
			}
		}
	}
}
