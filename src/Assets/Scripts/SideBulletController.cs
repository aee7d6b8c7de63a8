/*
 * Moves a bullet left at a fixed speed and destroys it past the left screen edge. When it hits a
 * Duck-tagged object, it destroys itself, scores a still-floating duck for the current level and
 * makes the duck fall with the dead material.
 */
using UnityEngine;
[System.Serializable]
public class SideBulletController : MonoBehaviour {
 public	float leftmost; 
 
 private float bulletSpeed;
 
 public float amountToMoveHorizontal;
 
 public Material deadDuck; 

	public void Start () {
	bulletSpeed = 5;
	
		
	}
	
	public void Update () {
	leftmost = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x ;
	amountToMoveHorizontal = bulletSpeed * Time.deltaTime;
	transform.Translate (Vector3.left * amountToMoveHorizontal, Space.World);
	
	if(transform.position.x < leftmost)
	{
	Destroy(gameObject);
	}
	
		
	}
	

	
	
	public void OnCollisionEnter(Collision collision){
	
    if (collision.gameObject.tag == "Duck"){ 
    Destroy(gameObject);
    if(Application.loadedLevel == 1){
    	// Gravity still off marks a duck not yet hit; enabling it below keeps a second bullet from
    	// scoring it again.
    	if(collision.gameObject.rigidbody.useGravity == false){
    		PlayerInput.score = PlayerInput.score +1;
    		PlayerInput.shots = 3;
    	}
    }else if(Application.loadedLevel == 2){
    	if(collision.gameObject.rigidbody.useGravity == false){
			PlayerInputLevel2.score = PlayerInputLevel2.score +1;
			PlayerInputLevel2.shots = 3;
    	}
    }
	collision.gameObject.rigidbody.useGravity = true;
	collision.gameObject.rigidbody.isKinematic = false;
	collision.gameObject.renderer.material = deadDuck;
    
					}
		
		}	

	

	
public void OnBecameInVisible() {

    Destroy(gameObject);
}	
	

}
