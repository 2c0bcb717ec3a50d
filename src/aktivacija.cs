using System;
using UnityEngine;

[Serializable]
public class aktivacija : MonoBehaviour
{
    public GameObject target;

    public aktivacija()
    {
    }

    public virtual void Start()
    {
    }
}
