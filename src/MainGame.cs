using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game scene's controller: its sounds, the coins it builds and the effects it shows.
/// </summary>
public class MainGame : MonoBehaviour {
	
	public static MainGame mg;
	
	public MusicPlayer mp;
	
	public AudioClip ac_button;
	public AudioClip ac_abilitycoin;
	public AudioClip ac_cash;
	
	/// <summary>
	/// coin, coinfive and cointen.
	/// </summary>
	public GameObject[] coin;
	public GameObject sliver;
	public GameObject[] push;
	
	public GameObject[] abilitybutton;
	public GameObject star;
	/// <summary>
	/// The message object of each achievement tab.
	/// </summary>
	public GameObject[] message;
	
	private List<GameObject> exobjects=new List<GameObject>();
	
	void Awake(){
		mg=this;
		mp=new MusicPlayer(gameObject);
	}
	
	/// <summary>
	/// Builds again the coins of the last save, four floats each: kind, x, y and z.
	/// </summary>
	void Start(){
		float[] data=CPlayerInfo.getInstance().data;
		for(int i=0;data!=null&&i+3<data.Length;i+=4){
			buildGameObject(getPrefab((int)data[i]),new Vector3(data[i+1],data[i+2],data[i+3]));
		}
	}
	
	/// <summary>
	/// Kind 0 to 2 is coin, coinfive and cointen; 3 is silver.
	/// </summary>
	private GameObject getPrefab(int kind){
		if(kind<coin.Length){
			return coin[kind];
		}
		return sliver;
	}
	
	public void scaleToScreen(){
		GUIUtility.ScaleAroundPivot(GameManager.ScreenScale, GameManager.pivotPoint);
	}
	
	public void playCash(){
		mp.playSE(ac_cash);
	}
	
	/// <summary>
	/// The copy keeps the prefab's own name, which tells the coin's value.
	/// </summary>
	public GameObject buildGameObject(GameObject prefab,Vector3 position){
		GameObject gb=(GameObject)Instantiate(prefab,position,Quaternion.identity);
		gb.name=prefab.name;
		exobjects.Add(gb);
		return gb;
	}
	
	/// <summary>
	/// The kind and position of each built coin that is still there.
	/// </summary>
	public float[] getExObjects(){
		exobjects.RemoveAll(gb=>gb==null);
		List<float> values=new List<float>();
		foreach(GameObject gb in exobjects){
			int kind=coin.Length;
			for(int i=0;i<coin.Length;i++){
				if(coin[i].name.Equals(gb.name)){
					kind=i;
				}
			}
			Vector3 pos=gb.transform.position;
			values.AddRange(new float[]{kind,pos.x,pos.y,pos.z});
		}
		return values.ToArray();
	}
	
	public void setAbilityButtonShow(int index){
		abilitybutton[index].SetActiveRecursively(CPlayerInfo.getInstance().abiltiy_count[index]>0);
	}
	
	/// <summary>
	/// Shows the star effect on the target, following it, for time seconds.
	/// </summary>
	public IEnumerator playStar(float time,Transform target){
		return show(star,time,target);
	}
	
	public void playStar(int index){
		StartCoroutine(playStar(3f,abilitybutton[index].transform));
	}
	
	public void addShowMessage(int kind){
		StartCoroutine(show(message[kind],3f,null));
	}
	
	private IEnumerator show(GameObject gb,float time,Transform target){
		gb.SetActiveRecursively(true);
		for(float t=0;t<time;t+=Time.deltaTime){
			if(target!=null){
				gb.transform.position=target.position;
			}
			yield return null;
		}
		gb.SetActiveRecursively(false);
	}
}
