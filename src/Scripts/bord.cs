/*
 * Pins its object to a bottom screen corner 8 units in front of the main camera: type 1 goes
 * bottom-left, type 2 bottom-right, and any other type stays where it is.
 */
using UnityEngine;
using System;

[Serializable]
public class bord : MonoBehaviour
{
  public int type;
    private Camera cam;
    
    public virtual void Start() {
        this.cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
        if (this.type == 1) {
            this.transform.position = cam.ScreenToWorldPoint(new Vector3((float)0, (float)0, (float)8));
        }
        else {
            if (this.type == 2) {
                this.transform.position = cam.ScreenToWorldPoint(new Vector3((float)Screen.width, (float)0, (float)8));
            }
        }
    }
    
    public virtual void Main() {
    }
}
