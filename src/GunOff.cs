using UnityEngine;

// выключает выстрел, если камера находится слишком близко к стене
public class GunOff : MonoBehaviour
{
	private int coll_count = 0;
	private bool trigger = false;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Toggling the component is guarded so enabled is only written when it actually changes.
		if(coll_count == 0) // отключить
		{
			Camera.main.transform.GetChild(0).GetComponent<Animator>().SetBool("gunOff", false);
			// Shooting comes back only when GunOff took it away; others that switched it off keep it off.
			if(trigger && !Camera.main.GetComponent<PlayerShoot>().enabled)
				Camera.main.GetComponent<PlayerShoot>().enabled = true;
			trigger = false;
		}
		else		// включить
		{
			Camera.main.transform.GetChild(0).GetComponent<Animator>().SetBool("gunOff", true);
			if(Camera.main.GetComponent<PlayerShoot>().enabled)
			{
				Camera.main.GetComponent<PlayerShoot>().enabled = false;
				trigger = true;
			}
		}
	}
	void OnTriggerEnter(Collider collision)
	{
		// Enter and exit must use the same filter, or the count drifts and the gun stays off.
		if(collision.isTrigger == false && collision.tag != "Player" && collision.GetComponent<Bullet>() == null)
		{
			coll_count++;
		}
	}
	void OnTriggerExit(Collider collision)
	{
		if(collision.isTrigger == false && collision.tag != "Player" && collision.GetComponent<Bullet>() == null)
		{
			coll_count--;
		}
	}
	/// <summary>
	/// External callers must pair countPlus with countMinus to keep the count balanced.
	/// </summary>
	public void countPlus()
	{
		coll_count++;
	}
	public void countMinus()
	{
		coll_count--;
	}
}
