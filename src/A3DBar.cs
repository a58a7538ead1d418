/*
 * Eases a bar's X scale between percentages of its starting width, with each setPercent call
 * lerping from the previous goal over one second of Update calls.
 */
using UnityEngine;

class A3DBar : MonoBehaviour {

    UnityEngine.Vector3 scale;
    float from;
    float goal;
    float time;

    Vector3 temp;

    public int percent;

    // Use this for initialization
    public void Awake()
    {
        scale = gameObject.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        temp = scale;
        temp.x = Mathf.Lerp(from, goal, time);
        gameObject.transform.localScale = temp;
    }

    public void setPercent(int percent)
    {
        this.percent = percent;
        from = goal;
        // Example: a starting scale.x of 2 and percent 50 give a goal of 1, using float math.
        goal = scale.x * percent / 100;
        time = 0;
    }
}
