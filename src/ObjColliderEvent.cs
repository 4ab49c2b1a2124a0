/*
 * Trigger and collision handler on the player car, since it calls CarControl on its own object. It
 * turns pickups, road markers, speed zones, AI cars and obstacles into calls on the game's other
 * singletons. Sounds play only when the stored sound setting is 0.
 */
using UnityEngine;

public class ObjColliderEvent : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		// Only raises RoadBoth's flag; the new segment is laid out on that script's next Update.
		if (other.collider.tag == "BothRoad") {
			RoadBoth.m_roadboth.RoadbothEvent ();
			print ("生成赛道");
		}
		// Gold and magnet are checked as one if/else-if chain; every other tag has its own
		// independent if.
		if (other.collider.tag == "gold") {
			Destroy (other.collider.gameObject);
			JoyEvent.m_joyevent.Recordgold();
			if (Gameinfo.m_gameinfo.Load_SwitchSound() == 0) {
				soundControl.m_soundCountrol.playGetCoinSound();
			}
		} else if (other.collider.tag == "citie") {
			// This flag is what makes RoadBoth.Update start advancing the magnet timer.
			JoyEvent.isadd = true;
			Destroy (other.collider.gameObject);
			UIHUD._UIHUD.showMagnet ();
			SwitchAchevement.achevement(8);
			if (Gameinfo.m_gameinfo.Load_SwitchSound() == 0) {
				soundControl.getInstance().playMagnetProps();
			}
		}
		
		if (other.collider.tag == "area") {
			produceAICar.getInstance().newCars();
		}
		
		if (other.collider.tag == "speedUPArea") {
			if (Gameinfo.m_gameinfo.Load_SwitchSound() == 0) {
				soundControl.getInstance().playSpeedUpArea();
			}
			this.gameObject.GetComponent<CarControl>().setIsSuperAcceleration(true);
			SwitchAchevement.achevement(19);
		}
		
		if (other.collider.tag == "slowDownArea") {
			if (Gameinfo.m_gameinfo.Load_SwitchSound() == 0) {
				soundControl.getInstance().playSlowDownArea();
			}
			this.gameObject.GetComponent<CarControl>().setIsSuperDeceleration(true);
			SwitchAchevement.achevement(20);
		}

		// While a shield is active, AI cars pass through with no effect. A body with mass 100 is
		// reported with true and any other mass with false.
		if (other.collider.tag == "AI" && JoyEvent.UseSheild == false) {
			if (other.collider.rigidbody.mass == 100) {
				ImpactEvent.m_impactevent.Triggervent (true);
			}   
			else
			{
				ImpactEvent.m_impactevent.Triggervent (false);
			}
			// Turning the trigger into a solid collider with gravity lets the struck AI car react
			// physically from now on.
			other.collider.gameObject.GetComponent<BoxCollider> ().isTrigger = false;
			other.collider.gameObject.rigidbody.useGravity = true;
		}

		/*** 护盾效果 ***/
		if (other.collider.tag == "sheild") {
			print ("enter use sheild");
			UIHUD._UIHUD.TriggerShield();
			Destroy (other.collider.gameObject);
			if (Gameinfo.m_gameinfo.Load_SwitchSound() == 0) {
				soundControl.getInstance().playMagnetProps();
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.collider.tag == "area") {
			// The area marker lives only until the car leaves it, so each marker asks for new AI
			// cars once.
			Destroy (other.collider.gameObject);
		}
		
		if (other.collider.tag == "speedUPArea") {
			soundControl.getInstance().closedSpeedUpArea();
			this.gameObject.GetComponent<CarControl>().setIsSuperAcceleration(false);
		}
		
		if (other.collider.tag == "slowDownArea") {
			soundControl.getInstance().closedSlowDownArea();
			this.gameObject.GetComponent<CarControl>().setIsSuperDeceleration(false);
		}
	}

	void OnTriggerStay(Collider other){
	}

	void OnCollisionEnter(Collision other){
		// 碰到障碍区域
		if (other.collider.tag == "obstacleArea") {
			ImpactEvent.m_impactevent.Triggervent(false);
			SwitchAchevement.achevement(12);
			// Only the collider component is destroyed, so the obstacle stays visible but cannot
			// hit the car again.
			Destroy(other.collider.gameObject.collider);
			produceAICar.getInstance().destroyAll();
		}
	}

}
