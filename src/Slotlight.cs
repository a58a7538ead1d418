/*
 * Declares a MaterialSprite array and a setNumber method that takes a value.
 */
using UnityEngine;

class Slotlight : MonoBehaviour {
    
    MaterialSprite[] ms;

    void Awake(){
    }
    
    public void setNumber(int value){
    }
}
