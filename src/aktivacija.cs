/*
 * Exposes a public target GameObject field; its Start method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class aktivacija : MonoBehaviour
{
    public GameObject target;

    public virtual void Start()
    {
    }
}
