using System;
using UnityEngine;

[Serializable]
public class TextureChanger : MonoBehaviour
{
    public virtual void Start()
    {
        // Needs a Material named RoadMat under a Resources folder. The 'as' cast gives null for
        // anything else.
        var mat = Resources.Load("RoadMat") as Material;
        renderer.material = mat;
    }

    public virtual void Update()
    {
    }
}
