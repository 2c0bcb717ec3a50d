/*
 * Once the object named pepa comes within 400 units along z, moves this object toward negative z
 * at 50 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class bubaKretanje : MonoBehaviour
{
    public Transform target;

    public virtual void Start()
    {
        // The lookup is by name, so an object called pepa must exist when Start runs.
        target = GameObject.Find("pepa").transform;
    }

    public virtual void Update()
    {
        if (Mathf.Abs(target.position.z - transform.position.z) < 400f)
        {
            var pos = transform.position;
            pos.z -= Time.deltaTime * 50f;
            transform.position = pos;
        }
    }
}
