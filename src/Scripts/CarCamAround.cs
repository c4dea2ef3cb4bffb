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
            Vector3 vector1 = (this.target.position - this.lastPos) / Time.deltaTime;
            vector1.y = (float) 0;
            this.lastPos = this.target.position;
            this.rot += Time.deltaTime;
            this.wantedRotationAngle = (float)-45 - this.rot * (float)20;
            float single = 1.5f;
            float single1 = this.transform.eulerAngles.y;
            float single2 = this.transform.position.y;
            single1 = this.wantedRotationAngle;
            single2 = Mathf.Lerp(single2, single, this.heightDamping * Time.deltaTime);
            Quaternion quaternion = Quaternion.Euler((float)0, single1, (float)0);
            Vector3 vector2 = this.target.position;
            vector2 -= quaternion * Vector3.forward * this.distance;
            vector2.y = single2;
            this.transform.position = Vector3.Lerp(this.transform.position, vector2, Time.deltaTime * (float)10);
            Vector3 vector2d = this.target.position;
            vector2d.y = (float) 0;
            this.transform.LookAt(vector2d);
        }
    }
    
    public virtual void Main() {
    }
}
