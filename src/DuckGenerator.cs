/*
 * Keeps one duck in play: each frame, when no object tagged Duck exists, it spawns one at the left
 * screen edge at a random height, and it destroys any duck past the right edge, counting a
 * fly-away and resetting shots to 3.
 */
using System;

using UnityEngine;

[Serializable]
public class DuckGenerator : MonoBehaviour
{
    public Rigidbody duck;

    public Rigidbody tempduck;

    public static GameObject[] ducks;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float rightMost = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        // Refreshed every frame before spawning, so a duck created below is first checked against
        // the right edge on the next frame.
        DuckGenerator.ducks = GameObject.FindGameObjectsWithTag("Duck");
        if (DuckGenerator.ducks.Length < 1)
        {
            this.tempduck = (Rigidbody)UnityEngine.Object.Instantiate(this.duck, transform.position, Quaternion.identity);
            Vector3 position = this.tempduck.gameObject.transform.position;
            position.x = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
            this.tempduck.gameObject.transform.position = position;
            // The integer overload excludes 11, so the height is a whole number from 0 to 10.
            int yStartPosition = UnityEngine.Random.Range(0, 11);
            position = this.tempduck.gameObject.transform.position;
            position.y = yStartPosition;
            this.tempduck.gameObject.transform.position = position;
            position = this.tempduck.gameObject.transform.position;
            // A screen point at depth 4 places the duck 4 world units in front of the camera.
            position.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 4)).z;
            this.tempduck.gameObject.transform.position = position;
            DuckMovment.isScorable = true;
        }
        foreach (GameObject i in DuckGenerator.ducks)
        {
            if (!(i.transform.position.x <= rightMost))
            {
                UnityEngine.Object.Destroy(i);
                PlayerInput.flewaway++;
                PlayerInput.shots = 3;
            }
        }
    }

    public virtual void Main()
    {
    }
}
