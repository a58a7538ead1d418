using UnityEngine;

/// <summary>
/// 讓一個Texture縮放在兩個螢幕座標之間
/// </summary>
public class A3DButton : MonoBehaviour {

	/// <summary>
	/// Position座標.
	/// </summary>
	public Vector2 position;

	Vector2 size;

	Vector3 oldscale;
	Vector3 right;
	Vector3 up;
	int anchor = -1; //default
	/// <summary>
	/// These are Java-style anchor and line-style flags. Nothing in this class reads them.
	/// </summary>
	public static int SOLID = 0,
	DOTTED = 1,
	BASELINE = 64,
	BOTTOM = 32,
	HCENTER = 1,
	LEFT = 4,
	RIGHT = 8,
	TOP = 16,
	VCENTER = 2;

	// Use this for initialization
	void Awake () {
		oldscale = transform.lossyScale;
		right = transform.right;
		up = transform.up;
	}

	private void vReset(){
		// position is given as a fraction of the screen with Y counted from the top. The object is
		// placed just past the near clip plane so nothing in front of it hides it.
		Vector3 screenPointRT = new Vector3 (position.x * Screen.width, (1 - position.y) * Screen.height, Camera.mainCamera.nearClipPlane * 1.1f);
		transform.position = Camera.mainCamera.ScreenToWorldPoint(screenPointRT);
		transform.rotation = Quaternion.FromToRotation (Vector3.forward, -Camera.mainCamera.transform.forward);
	}

	public void setSize(){
		// X uses lossyScale but Y uses localScale, so the two match only when the parent has no Y
		// scaling.
		Vector2 scale2D = new Vector2 (transform.lossyScale.x * 0.5f, transform.localScale.y * 0.5f);
		Vector3 max, min;
		max = min = transform.position;
		max += transform.right*scale2D.x;
		max += transform.up*scale2D.y;
		min += -transform.right*scale2D.x;
		min += -transform.up*scale2D.y;
		max = Camera.mainCamera.WorldToScreenPoint(max); // 轉螢幕座標
		max.y = Mathf.Abs(Screen.height - max.y); // 轉換成原點在左上(與mouse一致)
		
		min = Camera.mainCamera.WorldToScreenPoint(min); // 轉螢幕座標
		min.y = Mathf.Abs(Screen.height - min.y); // 轉換成原點在左上(與mouse一致)

		MeshRenderer mr = transform.GetComponent<MeshRenderer>();
		Texture tex = mr.material.GetTexture ("_MainTex");

		// size holds the texture size in screen pixels, the size the quad is scaled to below.
		size.x = tex.width;
		size.y = tex.height;

		// Scales the quad so its size on screen equals the texture's size in pixels. This relies
		// on the bounds from before the rescale. min.x - max.x and min.y - max.y must not be zero.
		Vector3 size3D = new Vector3(transform.lossyScale.x*tex.width/(min.x-max.x),
		                            transform.lossyScale.y*tex.height/(min.y-max.y),
		                            transform.lossyScale.z);
		transform.localScale = size3D;
	}

	public int getWidth(){
		return (int)size.x;
	}

	public int getHeight(){
		return (int)size.y;
	}

	/// <summary>
	/// Whether button is pressed or not.
	/// </summary>
	/// <returns><c>true</c>, if down was ised, <c>false</c> otherwise.</returns>
	public bool isDown(){
		Vector2 scale2D = new Vector2 (transform.lossyScale.x * 0.5f, transform.localScale.y * 0.5f);
		Vector3 max, min;
		max = min = transform.position;
		max += transform.right*scale2D.x;
		max += transform.up*scale2D.y;
		min += -transform.right*scale2D.x;
		min += -transform.up*scale2D.y;
		max = Camera.mainCamera.WorldToScreenPoint(max); // 轉螢幕座標
		max.y = Mathf.Abs(Screen.height - max.y); // 轉換成原點在左上(與mouse一致)
		
		min = Camera.mainCamera.WorldToScreenPoint(min); // 轉螢幕座標
		min.y = Mathf.Abs(Screen.height - min.y); // 轉換成原點在左上(與mouse一致)
		
		// The max corner is passed as imin. Corner Y values are already flipped to a top-left
		// origin, and Coll2BoxTest flips the point again.
		return Coll2BoxTest (max, min, Input.mousePosition);
	}

	/// <summary>
	/// 2d碰撞測試
	/// </summary>
	/// <returns><c>true</c>, if box test was coll2ed, <c>false</c> otherwise.</returns>
	/// <param name="imin">min point</param>
	/// <param name="imax">max point</param>
	/// <param name="ipoint">point.</param>
	public static bool Coll2BoxTest(Vector3 imin, Vector3 imax, Vector3 ipoint){
				
		// Converts the mouse Y to a top-left origin so it matches the corners passed in.
		ipoint.y = Mathf.Abs (Screen.height - ipoint.y);
		
		if(ipoint.x >= imin.x && ipoint.x <= imax.x && ipoint.y >= imin.y && ipoint.y <= imax.y){
			return true;
		}

		return false;
	}
}
