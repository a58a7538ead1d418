using UnityEngine;

/// <summary>
/// One reel. Two planes alternate in a loop: one moves from the middle slot to the bottom while the
/// other moves from the top to the middle, and each step lasts one unit of movetime.
/// </summary>
public class Roller : MonoBehaviour {

    /// <summary>
    /// Number of steps a reel takes before it stops. Slot passes it to setState for every spin.
    /// </summary>
    public static int TurnCount = 17;
    public enum STATE{ 
        STOP,
        TURN,
    }
    private STATE state;
    private float movetime;
    private int tcount;
    public AudioClip ac_stop;

    private RollerPlane[] pgb;
    
    /// <summary>
    /// One face of the reel. pos holds three stacked world positions, top (0), middle (1) and
    /// bottom (2), spaced by ten times the plane's world Y scale.
    /// </summary>
    private class RollerPlane{
        public GameObject gb;
        private MaterialSprite ms;
        private int pos_index;
        private Vector3[] pos = new Vector3[3];
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RollerPlane"/> class.
        /// </summary>
        /// <param name="gb">Gb.</param>
        /// <param name="number">Number.</param>
        public RollerPlane(GameObject gb, int number){
            this.gb = gb;
            pos_index = number;
            Vector3 length = Vector3.zero;
            // Number 0 starts at the top and number 1 in the middle. Only these two values fill
            // pos, so any other number leaves every slot at zero.
            switch(number){
            case 0:
                pos[0] = gb.transform.position;
                length.y = gb.transform.lossyScale.y*10;
                pos[1] = pos[0] - length;
                pos[2] = pos[1] - length;
                break;
            case 1:
                pos[1] = gb.transform.position;
                length.y = gb.transform.lossyScale.y*10;
                pos[0] = pos[1] + length;
                pos[2] = pos[1] - length;
                break;
            }
            MeshRenderer mr = gb.GetComponent<MeshRenderer>();
            // The texture is read as a sheet of 5 by 2 frames.
            ms = new MaterialSprite(mr.material,5,2);
        }

        /// <summary>
        /// Nexts the position.
        /// </summary>
        private void nextPos(){
            // The index only cycles between 0 and 1. getGoal reads index + 1, so the plane moves
            // top to middle, then middle to bottom.
            pos_index = (pos_index+1)%2;
            // A plane gets a new random symbol when it jumps back to the top, out of view, before
            // it slides into the middle again.
            if(pos_index == 0){
                setFrame(SetData.sd.getSlotValue());
            }
        }
        
        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <returns>The position.</returns>
        private Vector3 getPos(){
            return pos[pos_index];
        }

        private Vector3 getGoal(){
            return pos[(pos_index+1)%3];
        }
        
        /// <summary>
        /// Sets an initial frame.
        /// </summary>
        private void setInit(){
            setFrame(SetData.sd.getSlotValue());
        }

        /// <summary>
        /// Run the specified movetime.
        /// </summary>
        /// <param name="movetime">Movetime.</param>
        public void run(float movetime){

            gb.transform.position = Vector3.Lerp(getPos(),getGoal(),movetime);
            // When a step ends, the plane snaps to its next slot. movetime is reset by Roller.turn
            // after every plane has run.
            if(movetime >= 1f)
                nextPos();
        }
        
        public void setFrame(int frame){
            ms.setFrame(frame);
        }
        
        public int getFrame(){
            return ms.getFrame();
        }
        
        /// <summary>
        /// A plane counts as showing a result only while it rests in the middle slot.
        /// </summary>
        public int getResult(){
            if(pos_index == 1){
                return getFrame();
            }
            return -1;
        }
    } 
    
    private int value;
    private bool ishit;
	// Use this for initialization
	void Start () {
        state = STATE.STOP;
        pgb = new RollerPlane[2];
        for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
        {

            // The first child gets number 1 (middle) and the second gets number 0 (top). The pgb
            // array has room for only two children.
            pgb[i] = new RollerPlane(gameObject.transform.GetChild(i).gameObject,1-i);
        }
	}
    
    public void setRrandomNumber(int value, bool ishit){
        this.value = value;
        this.ishit = ishit;
    }
    
    public void setState(STATE st, int count){
        state = st;
        if(state == STATE.TURN){
            tcount = count;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(state == STATE.TURN){
            turn();
        }
	}
    
    private void turn(){
        for(int i = 0;i < pgb.Length;i++){
            pgb[i].run(movetime);
        }
        if(movetime >= 1){
            movetime = 0;
            tcount--;
            // One step before the stop, the plane moving from the top to the middle (the one not
            // resting in the middle) is given the preset winning symbol, so a hit lands on it in the middle.
            if (tcount == 1&&ishit) {
                pgb[pgb[0].getResult() == -1 ? 0 : 1].setFrame(value);
            }
        }
        if(tcount == 0){
            state = STATE.STOP;
            MainGame.mg.mp.playSE(ac_stop);
        }
        // The step speed scales with the steps left, so the reel slows down as tcount falls. With
        // 17 steps the first step is 17 times faster than the last.
        movetime += Time.smoothDeltaTime*tcount;
    }
    
    /// <summary>
    /// Returns the frame of whichever plane sits in the middle, or -1 if neither does.
    /// </summary>
    public int getResult(){
        for(int i=0;i<pgb.Length;i++){
	        if(pgb[i].getResult() != -1)
	            return pgb[i].getResult();
        }
        return -1;
    }
    
    public bool isStop(){
        return state == STATE.STOP;
    }
}
