using System;

using UnityEngine;

[Serializable]
public class DuckGenerator : MonoBehaviour
{
    public Rigidbody duck;

    public Rigidbody tempduck;

    [NonSerialized]
    public static GameObject[] ducks;

    public DuckGenerator()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float num2 = global::UnityEngine.Camera.main.ScreenToWorldPoint(new global::UnityEngine.Vector3((float)global::UnityEngine.Screen.width, (float)0, (float)0)).x;
        global::DuckGenerator.ducks = global::UnityEngine.GameObject.FindGameObjectsWithTag("Duck");
        if (global::DuckGenerator.ducks.Length < 1)
        {
            this.tempduck = (Rigidbody)UnityEngine.Object.Instantiate(this.duck, base.transform.position, Quaternion.identity);
            float num6 = global::UnityEngine.Camera.mainCamera.ScreenToWorldPoint(new global::UnityEngine.Vector3((float)0, (float)0, (float)0)).x;
            Vector3 vector2 = this.tempduck.gameObject.transform.position;
            vector2.x = num6;
            this.tempduck.gameObject.transform.position = vector2;
            int num8 = global::UnityEngine.Random.Range(0, 11);
            Vector3 vector4 = this.tempduck.gameObject.transform.position;
            vector4.y = (float)num8;
            this.tempduck.gameObject.transform.position = vector4;
            float num10 = global::UnityEngine.Camera.mainCamera.ScreenToWorldPoint(new global::UnityEngine.Vector3((float)0, (float)0, (float)4)).z;
            Vector3 vector6 = this.tempduck.gameObject.transform.position;
            vector6.z = num10;
            this.tempduck.gameObject.transform.position = vector6;
            global::DuckMovment.isScorable = true;
        }
        GameObject[] array = global::DuckGenerator.ducks;
        int length2 = array.Length;
        for (int num11 = 0; num11 < length2; num11++)
        {
            GameObject gameObject = array[num11];
            if (!(gameObject.transform.position.x <= num2))
            {
                UnityEngine.Object.Destroy(gameObject);
                global::PlayerInput.flewaway++;
                global::PlayerInput.shots = 3;
            }
        }
    }

    public virtual void Main()
    {
    }
}
