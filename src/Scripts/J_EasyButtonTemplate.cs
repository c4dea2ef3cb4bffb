/*
 * Empty component whose Main method does nothing when called.
 */
using UnityEngine;
using System;

[Serializable]
public class J_EasyButtonTemplate : MonoBehaviour
{

    public virtual void Main() {
    }
}
