/*
 * Tracks one coin's landing state and sounds; coins named coinability0, coinability1 and
 * coinability2 start a star effect on spawn. While init is true, the first hit on a push or desk
 * object, or on another coin when neither upgrade flag applies, plays a sound and clears all three
 * flags. A firing coin that hits a coin marked isupvalue destroys it and spawns a replacement at
 * its spot with an upward push, spin, star effect and sound: coin is replaced by
 * MainGame.mg.coin[1], coinfive by coin[2], and cointen by sliver.
 */
using System;
using UnityEngine;

internal class Gold : MonoBehaviour
{
	public AudioClip ac_down1;

	public AudioClip ac_down2;

	public bool init = true;

	public int slotvalue;

	public bool isupvalue;

	public bool isfire;

	private void Start()
	{
		if (base.name.Equals("coinability0") || base.name.Equals("coinability1") || base.name.Equals("coinability2"))
		{
			base.StartCoroutine(MainGame.mg.playStar(3f, base.transform));
		}
	}

	/// <summary>
	/// Once init is false, later collisions are ignored.
	/// </summary>
	private void downOver()
	{
		this.init = false;
		this.isfire = false;
		this.isupvalue = false;
	}

	private void OnCollisionEnter(Collision c)
	{
		if (this.init)
		{
			if (c.gameObject.tag.Equals("push"))
			{
				MainGame.mg.mp.playSE(this.ac_down2);
				this.downOver();
			}
			else if (c.gameObject.tag.Equals("desk"))
			{
				MainGame.mg.mp.playSE(this.ac_down2);
				this.downOver();
			}
			else if (c.gameObject.tag.Equals("coin"))
			{
				Gold other = c.gameObject.GetComponent<Gold>();
				if (this.isfire)
				{
					// Only the hit coin changes, and this coin keeps its flags, so it can upgrade
					// further coins.
					if (other.isupvalue)
					{
						this.upValue(c.gameObject);
					}
				}
				else if (this.isupvalue)
				{
					if (this.isfire)
					{
						this.upValue(base.gameObject);
					}
				}
				else
				{
					MainGame.mg.mp.playSE(this.ac_down1);
					this.downOver();
				}
			}
		}
	}

	private void upValue(GameObject upobject)
	{
		// Names other than coin, coinfive and cointen are left untouched.
		if (upobject.name.Equals("coin"))
		{
			GameObject fiveCoin = MainGame.mg.buildGameObject(MainGame.mg.coin[1], upobject.transform.position);
			fiveCoin.rigidbody.AddForce(0f, 200f, 0f, ForceMode.Force);
			fiveCoin.rigidbody.AddRelativeTorque(Vector3.right * 1000f);
			base.StartCoroutine(MainGame.mg.playStar(3f, fiveCoin.transform));
			UnityEngine.Object.DestroyObject(upobject);
			MainGame.mg.mp.playSE(MainGame.mg.ac_abilitycoin);
		}
		else if (upobject.name.Equals("coinfive"))
		{
			GameObject tenCoin = MainGame.mg.buildGameObject(MainGame.mg.coin[2], upobject.transform.position);
			tenCoin.rigidbody.AddForce(0f, 200f, 0f, ForceMode.Force);
			tenCoin.rigidbody.AddRelativeTorque(Vector3.right * 1000f);
			base.StartCoroutine(MainGame.mg.playStar(3f, tenCoin.transform));
			UnityEngine.Object.DestroyObject(upobject);
			MainGame.mg.mp.playSE(MainGame.mg.ac_abilitycoin);
		}
		else if (upobject.name.Equals("cointen"))
		{
			GameObject silverCoin = MainGame.mg.buildGameObject(MainGame.mg.sliver, upobject.transform.position);
			silverCoin.rigidbody.AddForce(0f, 200f, 0f, ForceMode.Force);
			silverCoin.rigidbody.AddRelativeTorque(Vector3.right * 1000f);
			base.StartCoroutine(MainGame.mg.playStar(3f, silverCoin.transform));
			UnityEngine.Object.DestroyObject(upobject);
			MainGame.mg.mp.playSE(MainGame.mg.ac_abilitycoin);
		}
	}

	public void setSlotValue(int value)
	{
		this.slotvalue = value;
	}

	public int getSlotValue()
	{
		return this.slotvalue;
	}
}
