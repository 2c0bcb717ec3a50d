/*
 * Handles the player's collisions in this endless runner: coins add to a counter, a portal builds
 * the next batch of level segments, and hazards or water end the run. A death plays a sound and
 * smoke, throws the motor up and back, then pauses it and shows the final score once. Start paces
 * ads through a counter on ManagerPlatformer and caches the smoke templates and the player's
 * CharacterMotor that the trigger handler uses.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class detekcijaUdara : MonoBehaviour
{
    public GameObject dim1;
    public GameObject dim2;
    public AudioSource deadSound;
    public CharacterMotor motor;
    public bool pokazaoSkor;
    public int krajnjiSkor;
    public bool spremna;

    public virtual void Start()
    {
        spremna = false;
        // The counter is a static field, so it carries over between runs. Starting from 0, it
        // counts 1 and 2 on the first two Starts; the third Start resets it and marks an ad as
        // ready.
        if (ManagerPlatformer.brojacReklama > 1)
        {
            ManagerPlatformer.brojacReklama = 0;
            spremna = true;
            GameObject.Find("reklama").SendMessage("zatraziAd");
        }
        else
        {
            ManagerPlatformer.brojacReklama++;
        }
        krajnjiSkor = 0;
        pokazaoSkor = false;
        dim1 = GameObject.Find("dim1");
        dim2 = GameObject.Find("dim2");
        // dim1 stays in the scene as a template; only clones are played and destroyed.
        var dim1C = (GameObject)Instantiate(dim1);
        dim1C.particleSystem.Play();
        motor = (CharacterMotor)GameObject.Find("pepa").GetComponent("CharacterMotor");
    }

    public virtual void pokaziSkor()
    {
        if (!pokazaoSkor)
        {
            // Example: a duljina of 12345 gives a score of 123, shown as "123 m".
            krajnjiSkor = (int)Mathf.Round(ManagerPlatformer.duljina / 100);
            pokazaoSkor = true;
            GameObject.Find("finalscore").guiText.text = krajnjiSkor + " m";
            // The high-score check runs before zabeleziSkor records this score.
            if (ManagerPlatformer.proveriHS())
                GameObject.Find("newhs").SetActive(true);
            else
                GameObject.Find("newhs").SetActive(false);
            iTween.MoveTo(GameObject.Find("scoreboard"), iTween.Hash("position", new Vector3(0.5f, 0.5f, 50f), "easetype", iTween.EaseType.easeOutQuad, "time", 0.5f));
            ManagerPlatformer.zabeleziSkor(krajnjiSkor);
        }
    }

    public virtual void Update()
    {
        // A player who falls below y -30 is put back at height 0 on the same x and z.
        if (transform.position.y < -30f)
        {
            var pos = transform.position;
            pos.y = 0;
            transform.position = pos;
        }
    }

    /// <summary>
    /// Runs as a coroutine so a coin's effect can be removed a second later.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider entity)
    {
        if (entity.CompareTag("novcici"))
        {
            ManagerPlatformer.dodajNovcic();
            var dim1C = (GameObject)Instantiate(dim1, entity.gameObject.transform.position, Quaternion.identity);
            dim1C.particleSystem.Play();
            entity.gameObject.audio.Play();
            // The coin is deactivated on the next line, so the clip is also played through a
            // separate temporary source at the player's position, which keeps playing after the
            // coin is gone.
            AudioSource.PlayClipAtPoint(entity.gameObject.audio.clip, transform.position);
            entity.gameObject.SetActive(false);
            yield return new WaitForSeconds(1f);
            // The smoke clone is removed one second after the pickup.
            Destroy(dim1C);
        }
        else if (entity.CompareTag("portal"))
        {
            ((generateLevel)Camera.main.GetComponent(typeof(generateLevel))).generateLevels();
        }
        else if (entity.CompareTag("smrt") && !ManagerPlatformer.karta)
        {
            deadSound.Play();
            // The shared dim2 object is moved, not cloned, so each death reuses one effect placed
            // 10 units along negative x from the player.
            dim2.transform.position = transform.position - new Vector3(10f, 0f, 0f);
            dim2.particleSystem.Play();
            motor.mrtav = true;
            // Throws the player up and back along negative z, then stops the motor's normal
            // control.
            motor.SetVelocity(new Vector3(0f, 150f, -300f));
            motor.paused = true;
            if (spremna)
                GameObject.Find("reklama").SendMessage("showAd");
            pokaziSkor();
        }
        else if (entity.CompareTag("voda"))
        {
            // Water kills only when dajStanjeKarte is false; otherwise the player is lifted to
            // height 5 and keeps running.
            if (!ManagerPlatformer.dajStanjeKarte())
            {
                deadSound.Play();
                dim2.transform.position = transform.position - new Vector3(10f, 0f, 0f);
                dim2.particleSystem.Play();
                motor.mrtav = true;
                motor.SetVelocity(new Vector3(0f, 150f, -300f));
                motor.paused = true;
                if (spremna)
                    GameObject.Find("reklama").SendMessage("showAd");
                pokaziSkor();
            }
            else
            {
                var pos = transform.position;
                pos.y = 5;
                transform.position = pos;
            }
        }
    }
}
