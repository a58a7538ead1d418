/*
 * Shows a five-page help screen that swipes through the Gesture listener callbacks and closes when
 * a press on the explain button is released. offx holds the horizontal drag as a fraction of
 * screen width, from -1 to 1; OnGUI draws the current page shifted by offx, plus the neighbour it
 * uncovers, and eases offx back toward 0. Changing page shifts offx by one page width so the new
 * page slides into place.
 */
using System;
using UnityEngine;

public class Explain : MonoBehaviour, OnGestureListener
{
	public Sprite sprite_background;

	public Sprite sprite_backleft;

	public Sprite sprite_backright;

	public Sprite[] sprite_page;

	private Sprite sprite_explain;

	private Sprite sprite_explainicon;

	private Sprite sprite_arrow;

	private Sprite sprite_pageicon;

	private Rect button_return;

	private int index;

	private float offx;

	private float rate;

	private bool scroll;

	/// <summary>
	/// Top edge of the page sprites, in layout units.
	/// </summary>
	private int yy = 90;

	/// <summary>
	/// Width of the page indicator strip between the two arrows.
	/// </summary>
	private int www = 150;

	private void Awake()
	{
		base.name = "Explain";
		this.button_return = new Rect(0f, Main.height - 40, 100f, 40f);
		this.sprite_explain = new Sprite((Texture)AResources.Load("system/button_set00"), 1, 1);
		this.sprite_explain.setPosition(370, Main.height - this.sprite_explain.getHeight() + 30);
		this.sprite_explainicon = new Sprite((Texture)AResources.Load("system/button_set01"), 2, 1);
		this.sprite_explainicon.setPosition(this.sprite_explain.getX() + 53, this.sprite_explain.getY() + 53);
		this.sprite_explainicon.setFrame(1);
		this.sprite_backleft = new Sprite((Texture)AResources.Load("info/info_backleft"), 1, 1);
		this.sprite_background = new Sprite((Texture)AResources.Load("info/info_back"), 1, 1);
		this.sprite_background.setPosition(this.sprite_backleft.getWidth(), 0);
		this.sprite_backright = new Sprite((Texture)AResources.Load("info/info_backright"), 1, 1);
		this.sprite_backright.setPosition(this.sprite_background.getWidth() + this.sprite_background.getX(), 0);
		this.sprite_arrow = new Sprite((Texture)AResources.Load("info/info_arrowleft"), 2, 1);
		this.sprite_pageicon = new Sprite((Texture)AResources.Load("info/info_light"), 2, 1);
		this.sprite_page = new Sprite[5];
		for (int i = 0; i < this.sprite_page.Length; i++)
		{
			this.sprite_page[i] = new Sprite((Texture)AResources.Load("info/info_page" + (i + 1)), 1, 1);
		}
		// Twice rate is page width over layout width, the offx shift used when the page changes.
		this.rate = this.sprite_page[0].getWidth() * 0.5f / Main.width;
		// Needs an object named Gesture in the scene; addListenerOnly registers this screen for
		// the swipe callbacks.
		Gesture gesture = (Gesture)GameObject.Find("Gesture").GetComponent("Gesture");
		gesture.addListenerOnly(this);
	}

	private void Update()
	{
		// Closes only if the press began on the explain button, playing the button sound before
		// destroying this object.
		if (Input.GetButtonUp("Fire1") && this.sprite_explain.isColide(Gesture.getInstance().getFixDownPos()))
		{
			MainGame.mg.mp.playSE(MainGame.mg.ac_button);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnGUI()
	{
		MainGame.mg.scaleToScreen();
		this.sprite_background.paint();
		Sprite sprite = this.sprite_page[this.index];
		sprite.setPosition((int)(this.sprite_backleft.getWidth() + sprite.getWidth() * this.offx), this.yy);
		sprite.paint();
		// A left drag shows the next page entering from the right at page width times (1 + offx).
		if (this.offx < 0f)
		{
			if (this.index < this.sprite_page.Length - 1)
			{
				sprite = this.sprite_page[this.index + 1];
				sprite.setPosition((int)(this.sprite_backleft.getWidth() + sprite.getWidth() * (1f + this.offx)), this.yy);
				sprite.paint();
			}
			// Moves offx a tenth of the way to zero each frame: 0.5 becomes 0.45, then 0.405.
			this.offx -= this.offx / 10f;
		}
		else if (this.offx > 0f)
		{
			if (this.index > 0)
			{
				sprite = this.sprite_page[this.index - 1];
				sprite.setPosition((int)(this.sprite_backleft.getWidth() - sprite.getWidth() * (1f - this.offx)), this.yy);
				sprite.paint();
			}
			this.offx -= this.offx / 10f;
		}
		this.sprite_backleft.paint();
		this.sprite_backright.paint();
		this.sprite_arrow.setFrame(0);
		this.sprite_arrow.setPosition(100, Main.height - this.sprite_arrow.getHeight());
		this.sprite_arrow.paint();
		// Dots are www / 5 apart, starting 0.3 of a step past the left arrow; the current page
		// uses frame 1.
		for (int i = 0; i < this.sprite_page.Length; i++)
		{
			if (this.index == i)
			{
				this.sprite_pageicon.setFrame(1);
			}
			else
			{
				this.sprite_pageicon.setFrame(0);
			}
			this.sprite_pageicon.setPosition((int)(this.sprite_arrow.getX() + this.sprite_arrow.getWidth() + this.www * (i + 0.3f) / this.sprite_page.Length), this.sprite_arrow.getY() + 10);
			this.sprite_pageicon.paint();
		}
		this.sprite_arrow.setFrame(1);
		// The right arrow sits www past the end of the left one.
		this.sprite_arrow.setPosition(this.sprite_arrow.getX() + this.sprite_arrow.getWidth() + this.www, this.sprite_arrow.getY());
		this.sprite_arrow.paint();
		this.sprite_explain.paint();
		this.sprite_explainicon.paint();
	}

	public bool onDown(Vector2 mousePos)
	{
		return false;
	}

	public bool onUp(Vector2 mousePos)
	{
		// On release after a drag, a drag of more than 0.3 of the width changes page; a shorter
		// one just eases back.
		if (this.scroll)
		{
			if (this.offx > 0.3f)
			{
				this.prePage();
			}
			else if (this.offx < -0.3f)
			{
				this.nextPage();
			}
			this.scroll = false;
		}
		return false;
	}

	public void onShowPress(Vector2 e)
	{
	}

	public void onLongPress(Vector2 e)
	{
	}

	public bool onScroll(Vector2 e1, Vector2 e2, float distanceX, float distanceY)
	{
		// Measured from the first touch, so offx is the total drag, clamped to one width either
		// way.
		this.offx = (e2.x - e1.x) / Main.width;
		this.scroll = true;
		if (this.offx > 1f)
		{
			this.offx = 1f;
		}
		if (this.offx < -1f)
		{
			this.offx = -1f;
		}
		return false;
	}

	public bool onFling(Vector2 e1, Vector2 e2, float velocityX, float velocityY)
	{
		// Only the sign is used: a rightward fling goes back a page and a leftward one goes
		// forward.
		float speed = velocityX / Main.width;
		if (speed > 0f)
		{
			this.prePage();
		}
		else if (speed < 0f)
		{
			this.nextPage();
		}
		this.scroll = false;
		return false;
	}

	public bool onSingleTapUp(Vector2 e)
	{
		return false;
	}

	/// <summary>
	/// Stops at the last page; only a real change adds one page width to offx, so the new page
	/// starts to the right and slides left while the drag offset is kept.
	/// </summary>
	public void nextPage()
	{
		int previous = this.index;
		this.index++;
		if (this.index > this.sprite_page.Length - 1)
		{
			this.index = this.sprite_page.Length - 1;
		}
		if (previous != this.index)
		{
			this.offx = this.rate * 2f + this.offx;
		}
	}

	/// <summary>
	/// Stops at page 0; a real change subtracts one page width, so the new page slides in from the
	/// left.
	/// </summary>
	public void prePage()
	{
		int previous = this.index;
		this.index--;
		if (this.index < 0)
		{
			this.index = 0;
		}
		if (previous != this.index)
		{
			this.offx = -(this.rate * 2f - this.offx);
		}
	}
}
