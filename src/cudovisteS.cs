/*
 * Bobs an object between its starting height and distanca units above it at 30 units per second,
 * and turns it to face the object named pepa. Both happen only while pepa is within 400 units
 * along z; beyond that the object stays still and keeps its direction.
 */
using System;
using UnityEngine;

[Serializable]
public class cudovisteS : MonoBehaviour
{
    public Transform target;
    public float pocetnaY;
    public int distanca;
    /// <summary>
    /// Bob direction: positive rises and negative falls. It flips once the object reaches a bound.
    /// </summary>
    public int smer;

    public cudovisteS()
    {
        distanca = 50;
        smer = 1;
    }

    public virtual void Start()
    {
        target = GameObject.Find("pepa").transform;
        // The starting height is the bottom of the bob.
        pocetnaY = transform.position.y;
    }

    public virtual void Update()
    {
        if (Mathf.Abs(target.position.z - transform.position.z) < 400f)
        {
            // Example: with distanca 50, one climb takes about 1.7 seconds. The frame that crosses
            // a bound can overshoot it slightly, and the next frame flips the direction.
            if (smer > 0)
                if (gameObject.transform.position.y < pocetnaY + distanca)
                {
                    var pos = gameObject.transform.position;
                    pos.y += 30f * Time.deltaTime;
                    gameObject.transform.position = pos;
                }
                else
                    smer = -1;
            else if (smer < 0)
                if (gameObject.transform.position.y > pocetnaY)
                {
                    var pos = gameObject.transform.position;
                    pos.y -= 30f * Time.deltaTime;
                    gameObject.transform.position = pos;
                }
                else
                    smer = 1;
            // Turns the object to face pepa each frame that pepa is in range, whichever way the
            // object is moving.
            transform.LookAt(target);
        }
    }
}
