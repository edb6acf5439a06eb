using UnityEngine;

//Destroys boxes that this object hits
//Also makes a crash when boxes are hit
public class CollisionDetection : MonoBehaviour {
    public AudioClip crateSmash;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    //Creates collisions with boxes
    void OnCollisionEnter(Collision collision)
    {
        //If this object collides with a box, destroy the box, give player score and play audio
        if (collision.gameObject.name=="Box")
        {
            // Matches by exact name only: the scene's own "Box" or a spawned "Box(Clone)". Any
            // other name is ignored.
            Destroy(collision.gameObject);
            Score.addScore(100);
            // Plays through the AudioSource on this object, not on the destroyed box.
            audio.PlayOneShot(crateSmash);
        }

        //If this object collides with a cloned box, destroy the box, give player score and play audio
        if (collision.gameObject.name=="Box(Clone)")
        {
            Destroy(collision.gameObject);
            Score.addScore(100);
            audio.PlayOneShot(crateSmash);
        }
    }
}
