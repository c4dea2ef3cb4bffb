/*
 * Orbits the camera around a target while the shared static switch izin is on, circling at a fixed
 * distance and easing toward a fixed height while aiming at the point under the target. geriSayim
 * clears izin when a round starts and sets it in Finish, so the orbit runs only after the timer
 * has run out.
 */
using UnityEngine;
using System;

[Serializable]
public class CarCamAround : MonoBehaviour
{
  public Transform target;
    private float distance;
    private float heightDamping;
    private float rotationDamping;
    private Vector3 lastPos;
    /// <summary>
    /// Static, so every instance reads the same flag, and it is not saved with the component.
    /// </summary>
    [NonSerialized]
    public static bool izin;
    private Vector3 currentVelocity;
    private float wantedRotationAngle;
    public float rot;
    
   
    
    public CarCamAround() {
        this.distance = 5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
        this.lastPos = Vector3.zero;
        this.currentVelocity = Vector3.zero;
    }
    
    static CarCamAround() {
    }
    
   
    
    public virtual void LateUpdate() {
        if (CarCamAround.izin)
        {
            if (!this.target) 
            {
                return;
            }
            this.lastPos = this.target.position;
            this.rot += Time.deltaTime;
            // The angle falls 20 degrees per second from -45; after 1.5 s of orbit it is -45 - 30
            // = -75 degrees.
            this.wantedRotationAngle = (float)-45 - this.rot * (float)20;
            float wantedHeight = 1.5f;
            float currentHeight = this.transform.position.y;
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
            Quaternion wantedRotation = Quaternion.Euler((float)0, this.wantedRotationAngle, (float)0);
            Vector3 wantedPosition = this.target.position;
            wantedPosition -= wantedRotation * Vector3.forward * this.distance;
            wantedPosition.y = currentHeight;
            // Height and position are both eased, so the camera glides onto the orbit path instead
            // of jumping to it.
            this.transform.position = Vector3.Lerp(this.transform.position, wantedPosition, Time.deltaTime * (float)10);
            // Zeroing the height makes the camera look down at the ground point beneath the
            // target.
            Vector3 vector2d = this.target.position;
            vector2d.y = (float) 0;
            this.transform.LookAt(vector2d);
        }
    }
    
    public virtual void Main() {
    }
}
