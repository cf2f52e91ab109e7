/*
 * Tracks one shot ball and reports how the shot ended through static fields on GameScript.
 * OnCollisionExit reads the name of each object the ball leaves, sets the contact flags and spawns
 * short-lived sound prefabs when sound_setting is nonzero. Update counts a basket once hitScore1,
 * hitScore2 and aboveRim are all true. OnDisable records a miss for any ball that did not score.
 * Outcomes are passed on as toProcess flags, such as toProcessScore and toProcessMiss, for
 * GameScript to handle.
 */
using UnityEngine;

public class BasketballScript : MonoBehaviour {
	public GameObject bounceSound1;
	public GameObject bounceSound2;
	public GameObject backboardSound;
	public GameObject rimSound;
	public GameObject shootSound;
	public GameObject bounceSound1Object;
	public GameObject bounceSound2Object;
	public GameObject backboardSoundObject;
	public GameObject rimSoundObject;
	public bool hitRim = false;
	public bool hitSomething = false;
	public bool hitScore1 = false;
	public bool hitScore2 = false;
	public bool hitScore3 = false;
	public bool hitFloor = false;
	public bool aboveRim = false;
	public bool processedBasketball = false;
	public bool scoredBasketball = false;
	public Vector3 shootPosition;
	
	public void Start(){
		// The launch position is kept so that Update can decide whether the shot counts as
		// downtown.
		shootPosition = transform.position;
		hitRim = false;
		hitSomething = false;
		hitScore1 = false;
		hitScore2 = false;
		hitScore3 = false;
		hitFloor = false;
		processedBasketball = false;
		if(typeof(GameScript) == null){
			print("gamescript is null");
		}
	}

	public void OnDisable () {
		// A miss is recorded unless the ball scored a basket, or all three score flags are set, when
		// the ball is disabled. Update clears the flags of a basket it counts, so scoredBasketball
		// remembers it.
		if(scoredBasketball == false && (hitScore1 == false || hitScore2 == false || hitScore3 == false)){
			GameScript.consecutiveMisses ++;
			GameScript.totalMissCounter ++;
			GameScript.consecutiveHits = 0;
			GameScript.toProcessMiss = true;
			// hitSomething is set only by rim, stand or backboard contact, so a floor landing with
			// none of these counts as an airball and a floor landing after one counts as a brick.
			if(hitFloor == true && hitSomething == false){
				GameScript.toProcessAirBall = true;
			}
			if(hitFloor == true && hitSomething == true){
				GameScript.toProcessBrick = true;
			}
		}
	}

	public void Update () {
		if(typeof(GameScript) == null){
			print("gamescript is null");
		} else {
			// processedBasketball stops the same basket being counted on following frames;
			// unprocessball clears it one second later through Invoke.
			if(hitScore1 == true && hitScore2 == true && aboveRim == true && processedBasketball == false){
				GameScript.consecutiveHits ++;
				GameScript.totalHitsCounter ++;
				GameScript.consecutiveMisses = 0;
				GameScript.toProcessScore = true;
				processedBasketball = true;
				scoredBasketball = true;
				// A ball launched at z = -13 counts as downtown, and one launched at z = -12 does
				// not.
				if(shootPosition.z <= -12.5f){
					GameScript.toProcessDowntown = true;
				}
				hitScore1 = false;
				hitScore2 = false;
				aboveRim = false;
				Invoke ("unprocessball", 1);
			}
		}
	}

	public void OnCollisionExit(Collision other){
		if(typeof(GameScript) == null){
			print("gamescript is null");
		} else {
			GameObject objectToDestroy = null;
						
			// Leaving the floor clears hitScore1 and hitScore2, so a bounce must set both again
			// before Update counts a basket.
			if (other.gameObject.name == "floor"){
				hitFloor = true;
				hitScore1 = false;
				hitScore2 = false;
				if(GameScript.sound_setting != 0){
					Destroy(Instantiate (bounceSound1, transform.position, Quaternion.identity), 2f);
				}
			}
			
			if (other.gameObject.name == "basketballPrefab(Clone)" || other.gameObject.name == "standCollision"){
				if(GameScript.sound_setting != 0){
					Destroy(Instantiate (bounceSound2, transform.position, Quaternion.identity), 2f);
				}
			}
			
			if (other.gameObject.name == "rim"){
				// A new rim sound is spawned only when none is alive, so repeated rim contacts do
				// not stack sounds.
				if(GameScript.sound_setting != 0 && !rimSoundObject){
					rimSoundObject = (GameObject) Instantiate(rimSound, transform.position, Quaternion.identity);
				}
				Destroy(rimSoundObject, 3f);
				hitRim = true;
				hitSomething = true;
			}
			if (other.gameObject.name == "basketballstand" || other.gameObject.name == "backboardCollision"){
				hitSomething = true;
				// Zeroing the z velocity on stand or backboard contact stops the ball from
				// carrying on along z after it rebounds.
				Vector3 velocity = rigidbody.velocity;
				velocity.z = 0;
				rigidbody.velocity = velocity;
				if(GameScript.sound_setting != 0){
					// Contacts at z of 8 or more play the backboard sound, and nearer contacts
					// play the plain bounce sound.
					if(transform.position.z >= 8){
						Destroy(Instantiate (backboardSound, transform.position, Quaternion.identity), 2f);
					} else {
						Destroy(Instantiate (bounceSound2, transform.position, Quaternion.identity), 2f);
					}
				}
			}
			
			if (objectToDestroy){
				Destroy (objectToDestroy, 3);
			}
		}
	}
	
	public void unprocessball () {
		processedBasketball = false;
	}

}
