using UnityEngine;

/// <summary>
/// Receives the pointer's gestures from Gesture, in 480x800 layout units with y growing downward.
/// </summary>
public interface OnGestureListener {
	
	bool onDown(Vector2 mousePos);
	
	bool onUp(Vector2 mousePos);
	
	void onShowPress(Vector2 e);
	
	void onLongPress(Vector2 e);
	
	bool onScroll(Vector2 e1,Vector2 e2,float distanceX,float distanceY);
	
	bool onFling(Vector2 e1,Vector2 e2,float velocityX,float velocityY);
	
	bool onSingleTapUp(Vector2 e);
}
