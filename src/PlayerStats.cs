/*
 * Tracks health and mirrors it in the HUD's transparency. While `damageHealth` is set, health
 * falls 0.4 per frame; otherwise it climbs 0.2 per frame back toward 100. These amounts are per
 * frame, not scaled by time. Below 0.4 the level reloads. `Kill` shuts down the player's control,
 * sound and shooting components and starts the HUD death animation.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerStats : MonoBehaviour {
	[HideInInspector]
	public bool damageHealth ;
	private GameObject HUD;
	public float health = 100.0f;
	private float lerp;
	void Start () {
		// Requires a "Canvas" object with a "HUD" child to exist at Start; the other methods use
		// the cached reference.
		HUD = GameObject.Find("Canvas").transform.Find("HUD").gameObject;
		
	}
	
	void Update () {
		if(damageHealth){
			setDamageHealth();
		}

		if(damageHealth == false && health < 100){
			// The check comes before the add, so health can end slightly above 100, for example
			// 99.9 + 0.2 = 100.1.
			setRiseHealth();
		}
		// Continuous damage from 100 takes roughly 250 frames to get here. LoadStart is then
		// called on every frame while health stays this low.
		if(health < 0.4f ){
			gameObject.GetComponent<Autosave>().LoadStart();
		}
	

	
	}
	public void setDamageHealth(){
		health -= 0.4f;
		// Only alpha changes: 1 − health/100, so 100 health is fully transparent and 50 gives
		// alpha 0.5.
		HUD.GetComponent<RawImage>().color = new Color(HUD.GetComponent<RawImage>().color.r,HUD.GetComponent<RawImage>().color.g,HUD.GetComponent<RawImage>().color.b, 1- (health/100));
	}
	public void setRiseHealth(){
		health +=0.2f;
		HUD.GetComponent<RawImage>().color = new Color(HUD.GetComponent<RawImage>().color.r,HUD.GetComponent<RawImage>().color.g,HUD.GetComponent<RawImage>().color.b, 1- (health/100));
	}
	public void Kill(){
		gunOff();
		HUD.GetComponent<Animator>().SetBool("Die",true);
		GetComponent<No_mouse>().enabled = false;
		GetComponent<AudioSource>().Stop();
		GetComponent<Addition_Movement>().enabled = false;
		GetComponent<backlightObject>().enabled = false;
		GetComponent<FPSInputController>().enabled = false;
		transform.Find("GunOff").GetComponent<GunOff>().enabled = false;
		Camera.main.GetComponent<PlayerShoot>().enabled = false;
		GetComponent<CharacterMotor>().enabled = false;
		GetComponent<SoundCatcher>().SoundPause();
		GetComponent<SoundCatcher>().ClearSoundCatcher();
	}
	public void gunOff(){
		// Both gun methods find "Gun" under the main camera's first child and drive its Animator
		// bool "gunOff".
		Camera.main.transform.GetChild(0).transform.Find("Gun").transform.GetComponent<Animator>().SetBool("gunOff", true);
	}
		public void gunOn(){
		Camera.main.transform.GetChild(0).transform.Find("Gun").transform.GetComponent<Animator>().SetBool("gunOff", false);
	}
}
