using UnityEngine;

public class TouchMove : MonoBehaviour {
	/// <summary>
	/// 移動方法
	/// </summary>
	/// 
	public enum MODE{
		/// <summary>
		/// SPRING lets the drag go past PageRange. FIXED clamps the value to PageRange on every
		/// move.
		/// </summary>
		SPRING = 0,
		FIXED,
	}

	/// <summary>
	/// 移動状態
	/// </summary>
	public enum MOVESTATE{
		LEFT = 0,
		RIGHT,
		HOLD,
		CORRECTION,
		CHECK,
		STOP,
	}

	/// <summary>
	/// 変数
	/// </summary>
	static TouchMove Instance;
	static MOVESTATE eMoveState;
	static float fValue;
	static float fCorrectionTeaget;
	static float fPreValue;
	/// <summary>
	/// Pages count down as the value moves in the negative direction. Page n is at fValue = n *
	/// SpaceSize, so page indices are usually zero or negative.
	/// </summary>
	static int Page;
	static bool bPause;
	static MODE eMode;
	public static float SpaceSize;
	public static float Speed;
	public static float PowerVal;
	public static Vector2 PageRange;
	static float smoothTime = 0.1f;


	static int fingerId = -1;
	private Vector3 v3PreMousePosition;
	
	//スワイプ移動する速さを設定
	private float fMoveSpeed;
	private float yVelocity;

	public static TouchMove getInstance(){
		return Instance;
	}

	public static float getValue(){
		return fValue;
	}

	public static float getMoveValue(){
		return -(fPreValue-fValue);
	}

	public static float getCorrectionTeaget(){
		return fCorrectionTeaget;
	}

	public static float getSpaceSize(){
		return SpaceSize;
	}

	public static int getPage(){
		return Page;
	}

	public static void Pause(){
		bPause = true;
	}

	public static void UnPause(){
		bPause = false;
	}

	public static void SetMode(MODE imode){

		eMode = imode;
	}

	public static void SetSmoothTime(float ismoothTime){

		smoothTime = ismoothTime;
	}
	
	void Awake(){
		Instance = this;
		eMode = MODE.SPRING;
		PageRange = Vector2.zero;
		Reset ();
		bPause = false;
		Speed = 1.0f;
	}

	public static void Reset(){

		Page = 0;
		fPreValue = 0.0f;
		fValue = 0.0f;
		eMoveState = MOVESTATE.STOP;
		fCorrectionTeaget = 0.0f;
	}

	void Update(){
		fPreValue = fValue;
		if (!bPause) {

			if (Input.GetButtonDown ("Fire1")) {

				TouchDown ();
				// The press frame only records the start point. The move and release are handled
				// on later frames.
				return;
			
			} else if (Input.GetButton ("Fire1")) {

				TouchIn ();

			}
			
			if (Input.GetButtonUp ("Fire1")) {

				TouchEnded ();

			}

		}

		CheckMoveValue ();
	}

	/// <summary>
	/// Touches the ended.
	/// </summary>
	static void TouchEnded(){
		if (fingerId < 0)
			return;
		// Releasing during a swipe moves one page in the swipe direction. Releasing while still or
		// holding snaps to the nearest page through Correction.
		if(eMoveState == MOVESTATE.RIGHT){
			Page++;
			fCorrectionTeaget = Page * SpaceSize;
			CheckPageRange ();
			eMoveState = MOVESTATE.CORRECTION;
		}else if(eMoveState == MOVESTATE.LEFT){
			Page -=1;
			fCorrectionTeaget = Page * SpaceSize;
			CheckPageRange ();
			eMoveState = MOVESTATE.CORRECTION;
		}else{

			eMoveState = MOVESTATE.CHECK;
		}
		fingerId = -1;
	}

	/// <summary>
	/// Touches the down.
	/// </summary>
	void TouchDown(){

		// A drag only starts in the band from 30% to 60% of the screen height, measured from the
		// bottom. A touch outside it leaves fingerId at -1, so TouchIn and TouchEnded ignore it.
		if (Input.mousePosition.y > Screen.height * 0.6f || Input.mousePosition.y < Screen.height * 0.3f) {		
			return;	
		}

		fingerId = 0;
		v3PreMousePosition = Input.mousePosition;
		eMoveState = MOVESTATE.STOP;
	}

	/// <summary>
	/// Touches the in.
	/// </summary>
	void TouchIn(){
		
		if (fingerId < 0)
			return;
		
		Vector3 v3Difference = (Input.mousePosition - v3PreMousePosition);
		// PowerVal is the distance in pixels per frame that counts as a swipe. Smaller moves count
		// as holding.
		if (v3Difference.x > PowerVal) {
			eMoveState = MOVESTATE.RIGHT;
		} else if (v3Difference.x < -PowerVal) {
			eMoveState = MOVESTATE.LEFT;
		} else {
			eMoveState = MOVESTATE.HOLD;		
		}

		v3PreMousePosition = Input.mousePosition;
		
		// The drag distance is turned into scroll units. For example, a 100 px drag on an 800 px
		// wide screen with SpaceSize 10 gives 1.25.
		fMoveSpeed = (SpaceSize* (Mathf.Abs (v3Difference.x) / Screen.width));
	}

	public static void NextPage(){
		// NextPage lowers Page, the opposite of a right swipe in TouchEnded.
		Page -=1;
		fCorrectionTeaget = Page * SpaceSize;
		CheckPageRange ();
		eMoveState = MOVESTATE.CORRECTION;
	}

	public static void PrePage(){
		Page++;
		fCorrectionTeaget = Page * SpaceSize;
		CheckPageRange ();
		eMoveState = MOVESTATE.CORRECTION;
	}

	void CheckMoveValue(){
		switch(eMoveState){
		case MOVESTATE.RIGHT:
			if(eMode == MODE.SPRING){
				fValue += fMoveSpeed*Speed;
			}else if(eMode == MODE.FIXED){
				fValue += fMoveSpeed*Speed;
				CheckValueRange();
			}
			
			break;
		case MOVESTATE.LEFT:
			if(eMode == MODE.SPRING){
				fValue -= fMoveSpeed*Speed;
			}else if(eMode == MODE.FIXED){
				fValue -= fMoveSpeed*Speed;
				CheckValueRange();
			}
			break;
		case MOVESTATE.CHECK:
			Correction();
			break;
		case MOVESTATE.CORRECTION:
			
			fValue = Mathf.SmoothDamp(fValue, fCorrectionTeaget, ref yVelocity, smoothTime);
			if(eMode == MODE.FIXED){
				CheckValueRange();
			}
			break;
		case MOVESTATE.HOLD:
			break;
		}
	}

	/// <summary>
	/// Correction the specified fValue.
	/// </summary>
	void Correction(){
		// C# % keeps the sign of fValue. For example, -13 % 10 gives -3, which snaps to -10, while
		// -17 gives -7, which snaps to -20.
		float remain = fValue%SpaceSize;

		if (Mathf.Abs (remain) > SpaceSize * 0.5f) { // 超過半張
			if(remain < 0){
				fCorrectionTeaget = fValue + Mathf.Abs(remain) - SpaceSize; // 跳回去
			}else{
				fCorrectionTeaget = fValue + SpaceSize - Mathf.Abs(remain); // 往下張
			}
		} else { //未超過半張
			fCorrectionTeaget = fValue-remain;
		}
		eMoveState = MOVESTATE.CORRECTION;
		// The target is a whole multiple of SpaceSize apart from float error, so it is rounded.
		Page = Mathf.RoundToInt(fCorrectionTeaget/SpaceSize);
		CheckPageRange ();

	}

	/// <summary>
	/// Checks the page range.
	/// </summary>
	static void CheckPageRange(){
		// When both range values are zero, the pages have no limit. Otherwise -Page is held
		// between PageRange.x and PageRange.y.
		if (PageRange.y != 0 || PageRange.x != 0) {	
			if(-Page > PageRange.y){
				Page = -(int)PageRange.y;
				fCorrectionTeaget = Page * SpaceSize;			
			}else if(-Page < PageRange.x){
				Page = -(int)PageRange.x;
				fCorrectionTeaget = Page * SpaceSize;
			}
		}
	}

	void CheckValueRange(){
		if (fValue < -PageRange.y * SpaceSize) {
			fValue = -PageRange.y * SpaceSize;
		}else if(fValue > -PageRange.x * SpaceSize){
			fValue = -PageRange.x * SpaceSize;
		}				
	}
	
	/// <summary>
	/// Return TouchPosition 
	/// error: (x.0 , y.0)
	/// convert playercontrole form : left bottom
	/// convert mouse form : left top
	/// </summary>
	/// <returns>The touch position.</returns>
	/// <param name="index">Index.</param>
	public static Vector2 getTouchPosition(int index){
		if (index < Input.touchCount) {
			Vector2 v2 = Input.touches [index].position;
			//Y axix
			v2.y = Mathf.Abs (v2.y - Screen.height);
			return v2;
		}
		// If there is no touch at that index, this returns (0, 0), which cannot be told apart from
		// a real touch at that corner.
		return Vector2.zero;
	}

	/// <summary>
	/// Raises the touch began event.
	/// </summary>
	void OnTouchBegan(){
		TouchDown ();
	}
	
	/// <summary>
	/// Raises the touch moved event.
	/// </summary>
	void OnTouchMoved(){
		TouchIn ();
	}
	
	/// <summary>
	/// Raises the touch stationary event.
	/// </summary>
	void OnTouchStationary(){
		TouchIn ();
	}
	
	/// <summary>
	/// Raises the touch ended event.
	/// </summary>
	void OnTouchEnded(){
		TouchEnded ();
	}
	
}
