/*
 * Rolls a single displayed digit toward a goal one step at a time, wrapping between 9 and 0 in the
 * direction that setNumber gives. Each step is animated as a flip across an upper plane and a
 * lower plane.
 */
using UnityEngine;

class Number : MonoBehaviour {

    private MaterialSprite[] ms = new MaterialSprite[2];
    int number;

    bool isadd;
    int goalvalue;

    byte step;

    void Awake()
    {
        GameObject planeup = gameObject.transform.FindChild("planeup").gameObject;
        GameObject planedown = gameObject.transform.FindChild("planedown").gameObject;

        MeshRenderer mr = planeup.GetComponent<MeshRenderer>();
        ms[0] = new MaterialSprite(mr.material, 11, 1);
        mr = planedown.GetComponent<MeshRenderer>();
        ms[1] = new MaterialSprite(mr.material, 11, 1);
    }

    void Update()
    {
        // A flip takes three Update calls. First the upper plane shows frame 10. Then the upper
        // plane shows the new digit while the lower plane shows frame 10. Finally both planes show
        // the digit.
        switch (step)
        {
            case 1:
                ms[0].setFrame(10);
                step++;
                break;
            case 2:
                ms[0].setFrame(number);
                ms[1].setFrame(10);
                step++;
                break;
            case 3:
                ms[0].setFrame(number);
                ms[1].setFrame(number);
                step = 0;
                break;
        }

        // Example: going from 8 toward 1 with isadd true passes 9 and 0, and each step takes three
        // frames.
        if (step == 0 && goalvalue != number)
        {
            if (isadd)
            {
                nextNumber();
            }
            else
            {
                preNumber();
            }
        }
    }

    public void setNumber(int value, bool isadd)
    {
        goalvalue = value;
        this.isadd = isadd;
    }

    private void nextNumber()
    {
        step = 1;
        number++;
        if (number == 10)
        {
            number = 0;
        }
    }

    private void preNumber()
    {
        step = 1;
        number--;
        if (number == -1)
        {
            number = 9;
        }
    }
}
