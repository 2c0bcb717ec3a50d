/*
 * Builds the track from prefab segments laid 400 units apart along z, each at the same x and y.
 * Start places a start piece at z 0, then alternates empty segments with random ones and closes
 * with a final piece. When the player enters a portal, generateLevels deactivates the current
 * ground and adds another dodavanje segments beyond the last ones. brojElemenata and brojac carry
 * the track's length from one batch to the next.
 */
using System;
using UnityEngine;

[Serializable]
public class generateLevel : MonoBehaviour
{
    /// <summary>
    /// Index of the current final piece; it sits at brojElemenata * 400 on z.
    /// </summary>
    public int brojElemenata;
    /// <summary>
    /// Number of segment slots added per batch, and the size of the first batch.
    /// </summary>
    public int dodavanje;
    /// <summary>
    /// Index of the last final piece placed; the next batch starts numbering after it.
    /// </summary>
    public int brojac;
    /// <summary>
    /// Placed at every even index, so each random segment is followed by an empty one.
    /// </summary>
    public GameObject elementPrazan;
    public GameObject element1;
    public GameObject element2;
    public GameObject element3;
    public GameObject element4;
    public GameObject element5;
    public GameObject element6;
    public GameObject element7;
    public GameObject element8;
    public GameObject element9;
    public GameObject element10;
    public GameObject element11;
    public GameObject element12;
    public GameObject element13;
    public GameObject element14;
    public GameObject element15;
    public GameObject element16;
    public GameObject element17;
    public GameObject element18;
    public GameObject element19;
    public GameObject element20;
    /// <summary>
    /// Closes each batch at z = brojElemenata * 400.
    /// </summary>
    public GameObject elementFinalni;
    /// <summary>
    /// Opens the track at z 0 in Start.
    /// </summary>
    public GameObject elementStart;

    public virtual void Start()
    {
        // Example with dodavanje 5: the start piece is at z 0, random segments at 400 and 1200,
        // empty ones at 800 and 1600, and the final piece at 2000; brojac becomes 5.
        brojElemenata = dodavanje;
        Instantiate(elementStart, new Vector3(65.2f, 16.83f, 0f), Quaternion.identity);
        for (var i = 1; i < brojElemenata; i++)
        {
            // The integer Range excludes its upper bound, so num is 2 to 20, which selects
            // element1 to element19.
            var num = UnityEngine.Random.Range(2, 21);
            // Even indices are forced to the empty segment whatever was drawn.
            if (i % 2 == 0)
                num = 0;
            // Maps the drawn number to a prefab: 0 picks elementPrazan, and n picks element(n -
            // 1).
            if (num == 0) Instantiate(elementPrazan, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 1) Instantiate(elementStart, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 2) Instantiate(element1, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 3) Instantiate(element2, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 4) Instantiate(element3, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 5) Instantiate(element4, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 6) Instantiate(element5, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 7) Instantiate(element6, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 8) Instantiate(element7, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 9) Instantiate(element8, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 10) Instantiate(element9, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 11) Instantiate(element10, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 12) Instantiate(element11, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 13) Instantiate(element12, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 14) Instantiate(element13, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 15) Instantiate(element14, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 16) Instantiate(element15, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 17) Instantiate(element16, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 18) Instantiate(element17, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 19) Instantiate(element18, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 20) Instantiate(element19, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 21) Instantiate(element19, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
        }
        Instantiate(elementFinalni, new Vector3(65.2f, 16.83f, brojElemenata * 400), Quaternion.identity);
        brojac = brojElemenata;
    }

    public virtual void Update()
    {
    }

    public virtual void ocistiStare()
    {
        // Ground pieces are only deactivated, not destroyed, so they stay in the scene hierarchy.
        var objs = GameObject.FindGameObjectsWithTag("zemlja");
        for (var i = 0; i < objs.Length; i++)
            objs[i].SetActive(false);
    }

    public virtual void generateLevels()
    {
        ocistiStare();
        // The object named Plane moves ahead by one batch length, dodavanje * 400 units, to stay
        // under the new segments.
        var pos = GameObject.Find("Plane").transform.position;
        pos.z += dodavanje * 400;
        GameObject.Find("Plane").transform.position = pos;
        brojElemenata += dodavanje;
        // Example: with dodavanje 5 and brojac 5, brojElemenata becomes 10, the loop fills indices
        // 6 to 9 (z 2400 to 3600), and the new final piece goes to z 4000. Whether an index is odd
        // or even decides if it is random or empty, so the pattern depends on where brojac left
        // off.
        for (var i = brojac + 1; i < brojElemenata; i++)
        {
            var num = UnityEngine.Random.Range(2, 21);
            if (i % 2 == 0)
                num = 0;
            // Uses the same drawn-number-to-prefab mapping as Start.
            if (num == 0) Instantiate(elementPrazan, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 1) Instantiate(elementStart, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 2) Instantiate(element1, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 3) Instantiate(element2, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 4) Instantiate(element3, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 5) Instantiate(element4, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 6) Instantiate(element5, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 7) Instantiate(element6, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 8) Instantiate(element7, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 9) Instantiate(element8, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 10) Instantiate(element9, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 11) Instantiate(element10, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 12) Instantiate(element11, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 13) Instantiate(element12, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 14) Instantiate(element13, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 15) Instantiate(element14, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 16) Instantiate(element15, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 17) Instantiate(element16, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 18) Instantiate(element17, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 19) Instantiate(element18, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 20) Instantiate(element19, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
            else if (num == 21) Instantiate(element19, new Vector3(65.2f, 16.83f, i * 400), Quaternion.identity);
        }
        Instantiate(elementFinalni, new Vector3(65.2f, 16.83f, brojElemenata * 400), Quaternion.identity);
        // Stores the new final index so the next portal continues after it.
        brojac = brojElemenata;
    }
}
