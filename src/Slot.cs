/*
 * Runs a slot machine built from Roller children. run counts the play, decides a hit from
 * SetData's percent, and starts the rollers 0.4 seconds apart with the same preset value. Update
 * waits until every roller has stopped, then switches to RESULT and plays the hit sound when all
 * rollers show the same symbol. The state stays RESULT until run is called again.
 */
using UnityEngine;
using System.Collections;

public class Slot : MonoBehaviour {

	public enum STATE{
        STANDBY,
        ACTIVE,
        RESULT,
    }
    public STATE state;

    public AudioClip clip_turn;
    public AudioClip clip_hit;
    private AudioSource ass;

    private Roller[] roller;
    public float rollerspace = 20;
    public int rollernumber = 3;

    public float waittime = 1f;
	// Use this for initialization
    void Awake(){
        state = STATE.STANDBY;
        // Every child must carry a Roller, and getResult reads roller[0], so at least one child is
        // needed.
        roller = new Roller[gameObject.transform.childCount];
        for(int i=0;i<gameObject.transform.childCount;i++){
            roller[i] = gameObject.transform.GetChild(i).gameObject.GetComponent<Roller>();
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(state == STATE.ACTIVE && isStop()){
            state = STATE.RESULT;
            // getResult returns -1 when any roller differs from the first one, or when every
            // roller returns -1.
            if(getResult() != -1)
                MainGame.mg.mp.playSE(clip_hit);
        }
	}

    /// <summary>
    /// Whether all rollers have stopped.
    /// </summary>
    /// <returns><c>true</c>, if all rollers are stopped, <c>false</c> otherwise.</returns>
    private bool isStop(){
        bool result = true;
        for(int i=0;i<roller.Length;i++){
            if(roller[i].isStop() == false)
                result = false;
        }
        return result;
    }

    public int getResult(){
        int result = roller[0].getResult();
        for (int i=1; i<roller.Length; i++) {
            Roller obj = roller[i];
            if(obj.getResult() != result)
            {
                return -1;
            }
        }
        return result;
    }

    public void run()
    {
        // Once the count reaches 50, achievement (1, 0) is opened again on every later run.
        CPlayerInfo.getInstance().slotcount ++;
        if (CPlayerInfo.getInstance().slotcount >= 50)
        {
            CPlayerInfo.getInstance().openArchievement(1, 0);
        }

        MainGame.mg.mp.playSE(clip_turn);
        state = STATE.ACTIVE;
        // Integer Random.Range excludes 100, so a percent of 30 makes 30 of the 100 values a hit.
        bool ishit = Random.Range(0, 100) < SetData.sd.percent;
        int value = SetData.sd.getSlotValue();
        for (int i = 0; i < roller.Length; i++)
        {
            roller[i].setRrandomNumber(value, ishit);
            // Roller i starts after i*0.4 seconds, which is 0, 0.4 and 0.8 for three rollers.
            StartCoroutine(startTurn(roller[i],0,i*0.4f));
        }
    }
    
    private IEnumerator startTurn(Roller roller, float time, float end){
        while(true){
            time += Time.deltaTime;
            if(time >= end){
                roller.setState(Roller.STATE.TURN,Roller.TurnCount);
                break;
            }
            yield return null;
        }
    }
    
    private IEnumerator setSlowPush(float time, float end){
        while(true){
            time += Time.deltaTime;
            if(time >= end){
                for(int i=0;i<MainGame.mg.push.Length;i++){
                    Animation an = MainGame.mg.push[i].GetComponent<Animation>();
                    foreach(AnimationState state in an){
                        state.speed = 1;
                    }
                }
	            break;
            }
            yield return null;
        }
    }
}
