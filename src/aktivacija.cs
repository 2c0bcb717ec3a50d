using System;
using Boo.Lang;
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
