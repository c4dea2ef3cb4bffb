/*
 * Empty component whose Main method does nothing when called.
 */
using UnityEngine;
using System;

[Serializable]
public class J_EasyTouchTemplate : MonoBehaviour
{

    public virtual void Main() {
    }
}
