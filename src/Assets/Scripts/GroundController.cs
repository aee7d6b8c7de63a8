using UnityEngine;

public class GroundController : MonoBehaviour {
	public Rigidbody DeathPoint;
	public Rigidbody tempDeathPoint;
	public static Material DuckDeathPoint;
	public ContactPoint contactpt;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	//In the case of a Physical Object Landing on the Ground, collision won't be determined until they actually collide
	//If there's no gap between them, no collision will be detected and player will be in the air
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Duck")
		{
			// Only the first contact point is kept, and DrawDeathPoint reads it, so it must be set
			// before that call.
			contactpt = collision.contacts[0];
			collision.gameObject.renderer.material = DuckDeathPoint;
			Destroy(collision.gameObject);
			DrawDeathPoint();
		}
		if(collision.gameObject.tag == "PowerUp")
		{
			// AddRelativeForce works in the power-up's local space, so a tilted power-up is pushed
			// along its own up axis.
			collision.gameObject.rigidbody.AddRelativeForce(Vector3.up * 10000);
		}
	}

	//Instantiate the "Crosshair" of Damage on contact position
	void DrawDeathPoint()
	{
		// Spawned at the ground's own position, then moved one axis at a time onto the stored
		// contact point.
		tempDeathPoint = (Rigidbody)Instantiate(DeathPoint, this.transform.position, Quaternion.identity);
		//Instantiate the x coordinate
		Vector3 position = tempDeathPoint.gameObject.transform.position;
		position.x = contactpt.point.x;
		tempDeathPoint.gameObject.transform.position = position;
		//Instantiate the y coordinate of the cross hair a little bit lower than the actual point
		position = tempDeathPoint.gameObject.transform.position;
		position.y = contactpt.point.y - 0.7f;
		tempDeathPoint.gameObject.transform.position = position;
		//Instantiate the z coordinate of the cross hair a little closer to the camera so it'll be on top
		position = tempDeathPoint.gameObject.transform.position;
		// Z is the world depth of a point 6 units in front of the camera, taken at the screen's
		// bottom-left corner.
		position.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 6)).z;
		tempDeathPoint.gameObject.transform.position = position;
	}
}
