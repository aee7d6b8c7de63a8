/*
 * Destroys its power-up object on any frame where its world y position exceeds 800.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpController : MonoBehaviour {

	public void Start () {
	}
	
	public void Update () {
	if(transform.position.y > 800)
    {
        Destroy(gameObject);
    }

	}
	
	public void OnBecameInVisible() {

    Destroy(gameObject);
}

}
