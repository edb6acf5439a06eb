using UnityEngine;

//Spawns cannonballs when the player hits the 'F' key or space bar or a button
//Also controls cannon shot power with the mouse scroll wheel or the + and - buttons
public class CannonballSpawner : MonoBehaviour
{
    public float moveSpeed = 5.0f;
    private float fireCannon;
    public Rigidbody Sphere;
    public Transform Parent;
    /// <summary>
    /// Launch speed. It is adjusted only while in (0, 50], so a starting value outside that range
    /// stays fixed.
    /// </summary>
    public float cannonSpeed = 20;
    private float cannonPower;
    public AudioClip cannonShot;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        //Control the cannon power, it can't be greater than 50 or less than or equal to 0
        if (cannonSpeed <= 50 && cannonSpeed > 0)
        {
            //Without a button pressed, the mouse scroll wheel changes cannonSpeed
            if (cannonPower == 0)
            {
                // The change scales with the current speed, e.g. speed 20 and a scroll of 0.1
                // gives 22.
                float power = Input.GetAxis("Mouse ScrollWheel") * cannonSpeed;
                cannonSpeed = cannonSpeed + power;
            }
            //The + and - buttons increase or decrease cannonSpeed
            else
            {
                // Grows by its own value per second, roughly exponential. At speed 20 and 60 fps
                // that is about 0.33 per frame.
                float power = cannonPower * Time.deltaTime * cannonSpeed;
                cannonSpeed = cannonSpeed + power;
            }

            //If cannon power is greather than 50, set cannon power back to 50
            if (cannonSpeed > 50)
            {
                cannonSpeed = 50;
            }

            //If cannon power is less than or equal to 0, set cannon power back to something greater than 0
            if (cannonSpeed <= 0)
            {
                // The floor is above 0 because every change is a multiple of the current speed; at
                // 0 it could never rise again.
                cannonSpeed = 0.1F;
            }
        }
        //Give the cannonball spawner the same rotation as the cannon
        transform.rotation = Parent.rotation;

        //If the player hits 'F' on their keyboard or space bar, or presses the 'Fire' button Instantiate the cannonball and apply velocity to it
        if (Input.GetKeyDown("f") || Input.GetKeyDown("space") || fireCannon == 1)
        {
            // The ball spawns unrotated and its direction comes only from the velocity, which uses
            // this spawner's up axis copied from Parent above.
            Rigidbody rb = Instantiate(Sphere, transform.position, Quaternion.identity) as Rigidbody;
            rb.velocity = transform.up * cannonSpeed;
            // Drops the "(Clone)" suffix so the ball keeps the prefab's name.
            rb.name = Sphere.name;
            audio.PlayOneShot(cannonShot);
        }

        //No matter what, reset fireCannon to 0 once it has been read
        fireCannon = 0;
    }

    //Create buttons
    private void OnGUI()
    {
        //Rect(pos-x,pos-y,width,height)
        GUI.Label(new Rect(10, 30, 300, 75), "Velocity: " + cannonSpeed);

        //No matter what, reset cannonPower to 0
        // Cleared on every GUI pass so the + and - values last only while the button is held.
        cannonPower = 0;

        //If the fire button is pressed fireCannon equals 1
        if (GUI.Button(new Rect(Screen.width - 300, Screen.height - 210, 250, 160), "Fire!"))
        {
            fireCannon = 1;
        }

        //If the + button is pressed cannonPower equals 1
        if (GUI.RepeatButton(new Rect(Screen.width - 450, 10 + Screen.height - 280, 120, 120), "+"))
        {
            cannonPower = 1;
        }

        //If the - button is pressed cannonPower equals -1
        if (GUI.RepeatButton(new Rect(Screen.width - 450, 100 + Screen.height - 230, 120, 120), "-"))
        {
            cannonPower = -1;
        }
    }
}
