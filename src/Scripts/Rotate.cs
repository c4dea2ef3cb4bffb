/*
 * Spins its object by speed degrees per second after a random starting turn of up to one full
 * speed step.
 */
using UnityEngine;
using System;

[Serializable]
public class Rotate : MonoBehaviour
{
  public Vector3 speed;
    
    public Rotate() {
    }

    public virtual void Start() {
        this.transform.Rotate(this.speed * UnityEngine.Random.Range((float) 0, (float)1));
    }
    
    public virtual void Update() {
        this.transform.Rotate(this.speed * Time.deltaTime);
    }
    
    public virtual void Main() {
    }
}
