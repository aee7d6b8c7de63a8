/*
 * Spawns one power-up, picked at random from two prefabs, when the current level's score first
 * reaches 5. Start fills the prefab array and arms the check flag. Update then reads the matching
 * input class's static score, clears the flag and places the clone near the top of the screen.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpGenerator : MonoBehaviour {
	
	public  Rigidbody slowPowerUp;
	public Rigidbody laserPowerUp;
	public Rigidbody tempPowerUp;
	public UnityScript.Lang.Array Powerups = new UnityScript.Lang.Array();
	/// <summary>
	/// This is a one-shot latch: once it is false, no further power-up spawns, even though the
	/// score stays at 5 over many frames.
	/// </summary>
	public bool check;
	
	public void Start () {
		Powerups[0] = slowPowerUp;
		Powerups[1] = laserPowerUp;
		check = true;
	
	}
	
	public void Update () {
	int rand;
	if(Application.loadedLevel ==1){
	 if(PlayerInput.score == 5 && check){
		check = false;
		// Integer Random.Range excludes its upper bound, so rand is 0 or 1.
		rand = Random.Range(0, 2);
		tempPowerUp = (Rigidbody)Instantiate((Object)Powerups[rand],this.transform.position,Quaternion.identity);
	// Screen x is drawn from 200 to 699 pixels and converted to world x. The y then comes from
	// screen pixel 600 and z from a screen depth of 3, with each axis written back separately.
	float randomWidth = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Random.Range(200,700), 0,0)).x;
	Vector3 position = tempPowerUp.gameObject.transform.position;
	position.x = randomWidth;
	tempPowerUp.gameObject.transform.position = position;
	float topHeight = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0,600,0)).y;
	position = tempPowerUp.gameObject.transform.position;
	position.y = topHeight;
	tempPowerUp.gameObject.transform.position = position;
	float depth = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0,0,3)).z;
	position = tempPowerUp.gameObject.transform.position;
	position.z = depth;
	tempPowerUp.gameObject.transform.position = position;

	 }
	}
	
	else if(Application.loadedLevel == 1 || Application.loadedLevel == 2){
		if(PlayerInputLevel2.score == 5 && check){
		check = false;
		rand = Random.Range(0, 2);
		tempPowerUp = (Rigidbody)Instantiate((Object)Powerups[rand],this.transform.position,Quaternion.identity);
	float randomWidth = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Random.Range(200,700), 0,0)).x;
	Vector3 position = tempPowerUp.gameObject.transform.position;
	position.x = randomWidth;
	tempPowerUp.gameObject.transform.position = position;
	float topHeight = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0,600,0)).y;
	position = tempPowerUp.gameObject.transform.position;
	position.y = topHeight;
	tempPowerUp.gameObject.transform.position = position;
	float depth = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0,0,3)).z;
	position = tempPowerUp.gameObject.transform.position;
	position.z = depth;
	tempPowerUp.gameObject.transform.position = position;

	 }
	}

}
}
