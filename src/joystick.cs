/*
 * Drives the runner each unpaused frame, reading the swipe direction, sliding the character
 * between three lanes and handling jumps and slides. It sets the forward speed that CharacterMotor
 * consumes and adds to the distance shown on screen. The speed rises slowly over time and is
 * boosted for about six seconds while ManagerPlatformer reports a card. When the motor is marked
 * dead, it stops the motor and may submit the distance as a new high score. The slide coroutine
 * hands off to the stand-up coroutine, and the klizi flag links them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class joystick : MonoBehaviour {
	
	public CharacterMotor motor;	
	public object directionVector;
	
	/// <summary>
	/// Current lane, 1 (left), 2 (middle) or 3 (right). It is static, so every instance shares it,
	/// and Start resets it to 2.
	/// </summary>
	public static int linija;

	public GameObject lik;
	public SwipeScript swiper;
	public CharacterController controller;
	
	public bool klizi;
	public bool skace;
	public float brzina = 10;
	public AudioSource jumpSound;
	public AudioSource udaracSound;
	public float distancaInt;
	public GameObject distanca;
	public GameObject zastitaObj;
	public bool puklaKarta;
	public int highscore1;
	public GameObject neboobj;
	public bool uzeoBrzinu;
	/// <summary>
	/// Seconds left on the speed boost. It starts at 6, counts down while a card is active and is
	/// reset to 6 when the boost ends.
	/// </summary>
	public static float brojacSpeed;
	public string direkcija;
	public float originalnaBrzina;

	public IEnumerator Start () {
		neboobj = GameObject.Find("nebo");
		ManagerPlatformer.dajStanje ();
		highscore1=ManagerPlatformer.highscore;
		zastitaObj = GameObject.Find("zastita");
		zastitaObj.particleSystem.Stop();
		distancaInt=0;
		distanca=GameObject.Find("distancaTxt");
		distanca.guiText.text=highscore1.ToString()+" m";
		iTween.Init(this.gameObject);
		linija=2;
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
		swiper = (SwipeScript)GetComponent(typeof(SwipeScript));
		
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		klizi=false;
		skace=false;
		brojacSpeed=6;
		puklaKarta=false;
		// The one-second wait lets the scene settle before the "loading" overlay slides to x 2,
		// away from the 0.5 centre that replayBtn puts it at.
		yield return new WaitForSeconds(1);
		iTween.MoveTo(GameObject.Find("loading"), iTween.Hash("position", new Vector3(2,0.5f,50), "easetype", iTween.EaseType.easeOutQuad,"time", 0.5f));
	}
	
	public void Update () {
		if(!motor.paused)
			izvrsiJoy();
	}
	
	public void izvrsiJoy () {
			// The base speed is chosen once, on the first living frame, so the starter buttons
			// must set motor.mode before clearing mrtav: 10 for "easy", anything else 15.
			if(!uzeoBrzinu && !motor.mrtav)
			{
				if(motor.mode == "easy")
					brzina=10;
				else
					brzina=15;
				uzeoBrzinu=true;
			}
		
			var nebotrans = neboobj.transform.position;
			// Keeps the sky object 430 units ahead of the character so it never gets closer.
			nebotrans.z = lik.transform.position.z + 430;
			neboobj.transform.position = nebotrans;
			
			if(ManagerPlatformer.dajStanjeKarte())
			{
				
				// On the first boosted frame, puklaKarta is still false, so the speed is tripled
				// only once. For example, 10 becomes 30, and the original is saved for later.
				if(!puklaKarta)
				{
					originalnaBrzina=brzina;
					brzina*=3;
					udaracSound.Play();
					zastitaObj.particleSystem.Play();
				}
				
				if(brojacSpeed>0)
				{
					brojacSpeed-=Time.deltaTime;
					// The boost steps down near its end: double speed in the last 1.2 to 1 s and
					// 1.5x from 0.6 to 0.4 s. The particles switch on and off at each 0.2 s band,
					// so they blink.
					if(brojacSpeed <1.2f && brojacSpeed>1)
					{
						brzina=originalnaBrzina*2;
						zastitaObj.particleSystem.Stop();
					}
					else if(brojacSpeed <1 && brojacSpeed>0.8f)
						zastitaObj.particleSystem.Play();
					else if(brojacSpeed <0.8f && brojacSpeed>0.6f)
						zastitaObj.particleSystem.Stop();
					else if(brojacSpeed <0.6f && brojacSpeed>0.4f)
					{
						brzina=originalnaBrzina*1.5f;
						zastitaObj.particleSystem.Play();
					}
					else if(brojacSpeed <0.4f && brojacSpeed>0.2f)
						zastitaObj.particleSystem.Stop();
					else if(brojacSpeed <0.2f && brojacSpeed>0)
						zastitaObj.particleSystem.Play();
					puklaKarta=true;
				}
				else if(puklaKarta)
				{
					brojacSpeed=6;
					puklaKarta=false;
					brzina=originalnaBrzina;
					zastitaObj.particleSystem.Stop();
					ManagerPlatformer.ugasiSpeed();
				}
			}
			if( !motor.mrtav )
			{
				// Speed creeps up only outside a boost: 0.06 per second on easy, 0.12 on hard, so
				// an easy run goes from 10 to 13.6 after a minute.
				if(!puklaKarta)
				{
					if(motor.mode == "easy")
						brzina+=0.06f*Time.deltaTime;
					else
						brzina+=0.12f*Time.deltaTime;
				}
				// Distance grows by speed times 60 per second, and the label shows it divided by
				// 100. At speed 10, one second adds 600 units, shown as 6 m.
				distancaInt+=brzina*60*Time.deltaTime;
				ManagerPlatformer.duljina = distancaInt;
				distanca.guiText.text=Mathf.Round(distancaInt/100).ToString()+" m";
				// Jump input is cleared every frame and set again only on an "up" swipe, so each
				// swipe triggers a single jump request.
				motor.inputJump = false;
				direkcija = swiper.svajp;				
				if(direkcija == "left")
				{
					if(linija == 2)
					{
						jumpSound.Play();
						if(klizi)
							StartCoroutine(ustaje());
						// Each lane change tweens to a fixed x (-31, 5.8 or 41) over 0.1 s and
						// also pushes z ahead by twice the speed. A swipe with no lane beyond it
						// does nothing.
						iTween.MoveTo(lik, iTween.Hash("position", new Vector3(-31,-0.9571514f,lik.transform.position.z+2*brzina), "easetype", iTween.EaseType.easeOutQuad,"time", 0.1f));
						linija = 1;
						SmoothLookAt.pomeraj = 12;
					}
					else if(linija == 3)
					{
						jumpSound.Play();
						SmoothLookAt.pomeraj = 0;
						if(klizi)
							StartCoroutine(ustaje());
						iTween.MoveTo(lik, iTween.Hash("position", new Vector3(5.8f,-0.9571514f,lik.transform.position.z+2*brzina), "easetype", iTween.EaseType.easeOutQuad,"time", 0.1f));
						linija = 2;
					}
				}
				else if(direkcija == "right")
				{
					if(linija == 1)
					{
						jumpSound.Play();
						SmoothLookAt.pomeraj = 0;
						if(klizi)
							StartCoroutine(ustaje());
						iTween.MoveTo(lik, iTween.Hash("position", new Vector3(5.8f,-0.9571514f,lik.transform.position.z+2*brzina), "easetype", iTween.EaseType.easeOutQuad,"time", 0.1f));
						linija = 2;
					}
					else if(linija == 2)
					{
						jumpSound.Play();
						SmoothLookAt.pomeraj = -12;
						if(klizi)
							StartCoroutine(ustaje());
						iTween.MoveTo(lik, iTween.Hash("position", new Vector3(41,-0.9571514f,lik.transform.position.z+2*brzina), "easetype", iTween.EaseType.easeOutQuad,"time", 0.1f));
						linija = 3;
					}
				}
				else if(direkcija == "up")
				{
					if(klizi)
						StartCoroutine(ustaje());
					motor.inputJump =true;
					if(!lik.animation.IsPlaying("Skok"))
					{
						jumpSound.Play();
						lik.animation.CrossFade("Skok",0.2f);
						// The jump animation speeds up with run speed: at speed 10 it plays at
						// 0.5.
						lik.animation["Skok"].speed=brzina*0.05f;
					}
				}
				else if(direkcija == "down")
				{
					// The klizi check stops a second slide from starting while one is already
					// running.
					if(!klizi)
					{
					StartCoroutine(kliza());
					klizi=true;
					}
				}
				motor.inputMoveDirection = new Vector3(0, 0, brzina);
			}
			else
			{
				// The value compared and submitted is the rounded metre figure shown on screen,
				// not the raw distance.
				if (Mathf.Round(distancaInt/100) > highscore1) 
					ManagerPlatformer.updateujHS(Mathf.Round(distancaInt/100));
					
				motor.inputMoveDirection = new Vector3(0, 0, 0);
			}
		if(motor.paused) 
			motor.inputMoveDirection = new Vector3(0, 0, 0);
	}
	
	public IEnumerator kliza() {
	
		if(!lik.animation.IsPlaying("kliza"))
		{
				jumpSound.Play();
				lik.animation.CrossFade("kliza",0.2f);
		}
		// The collider is shortened to 12 during the slide. After one second the stand-up
		// coroutine restores it.
		controller.height =12;
		yield return new WaitForSeconds(1);
		StartCoroutine(ustaje());
	}
	
	public IEnumerator ustaje () {
		// A sideways or up swipe can start ustaje early and clear klizi, so the call that kliza
		// starts later finds klizi false and does nothing.
		if(klizi)
		{
			if(!lik.animation.IsPlaying("ustaje"))
			{
				lik.animation.Play("ustaje");
				lik.animation["ustaje"].speed=4*(brzina/10);
				var translacija = transform.position;
				translacija.y=0;
				transform.position=translacija;
				controller.height =18;
			}
			// The stand-up wait shrinks as speed grows: 5/(3*10) is about 0.17 s at speed 10.
			yield return new WaitForSeconds(5/(3*brzina));
			if(!lik.animation.IsPlaying("Trk"))
				lik.animation.Play("Trk");
			klizi=false;
		}
	}
}
