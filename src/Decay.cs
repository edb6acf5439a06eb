using UnityEngine;

//Destroys objects when they pass the ground
public class Decay : MonoBehaviour
{

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        //If the object is passed the ground, destroy it
        if (transform.position.y < -1)
        {
            // Removes the whole object once it drops below y = -1, so fallen balls and boxes stop
            // piling up.
            Destroy(this.gameObject);
        }
    }
}
