/*
 * At start, replaces this object's renderer material with the RoadMat material loaded from
 * Resources.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureChanger : MonoBehaviour
{
    public virtual void Start()
    {
        renderer.material = Resources.Load("RoadMat") as Material;
    }

    public virtual void Update()
    {
    }
}
