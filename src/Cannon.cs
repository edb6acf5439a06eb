using UnityEngine;

//Control's the cannon's movement and angle
public class Cannon : MonoBehaviour
{
    public float moveSpeed = 5.0f;
    /// <summary>
    /// Only -1, 0 or 1, written by the on-screen buttons in OnGUI.
    /// </summary>
    private float axisH;
    private float axisV;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        //Rotates the cannon when the Up or W key or the UP button is pressed
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey("w") || axisV == 1)
        {
            // Turns 50 degrees per second whatever the frame rate. Holding up and down together
            // cancels out.
            transform.Rotate(Vector3.left * Time.deltaTime * 50);
        }

        //Rotates the cannon when the Down or S key or the DOWN button is pressed
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey("s") || axisV == -1)
        {
            transform.Rotate(Vector3.right * Time.deltaTime * 50);
        }

        //Moves the cannon when the Left or Right key is pressed
        if (axisH == 0)
        {
            //Controls horizontal movement through GetAxis("Horizontal")
            float moveHorizontal = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed;
            // GetAxis returns -1 to 1, so at full tilt, 60 fps and moveSpeed 5 the cannon moves
            // about 0.083 units per frame.
            transform.position += new Vector3(moveHorizontal, 0, 0);
        }
        else
        {
            //Controls horizontal movement via button
            float moveHorizontal = axisH * Time.deltaTime * moveSpeed;
            // A held on-screen button overrides keyboard input for that frame.
            transform.position += new Vector3(moveHorizontal, 0, 0);
        }

        //Horizontal bound, the cannon stays between -5 and 5
        float xBound = 5.0f;
        //Makes sure the cannon is in bounds
        if (transform.position.x <= -xBound || transform.position.x >= xBound)
        {
            // Only x is limited, keeping the cannon within -5 to 5; y and z are left as they are.
            float clampedX = Mathf.Clamp(transform.position.x, -xBound, xBound);
            transform.position = new Vector3(clampedX, transform.position.y, transform.position.z);
        }
    }

    //Make the cannon buttons
    private void OnGUI()
    {
        //No matter what, reset axisV and axisH to 0
        axisV = axisH = 0;

        //When up button is clicked, axisV equals 1
        if (GUI.RepeatButton(new Rect(100, 10 + Screen.height - 350, 140, 100), "UP"))
        {
            // RepeatButton reports true for as long as it is held. The reset above stops movement
            // when it is released.
            axisV = 1;
        }

        //When down button is clicked, axisV equals -1
        if (GUI.RepeatButton(new Rect(100, 100 + Screen.height - 220, 140, 100), "DOWN"))
        {
            axisV = -1;
        }

        //When left button is clicked, axisH equals -1
        if (GUI.RepeatButton(new Rect(10, 50 + Screen.height - 280, 140, 100), "LEFT"))
        {
            axisH = -1;
        }

        //When right button is clicked, axisH equals 1
        if (GUI.RepeatButton(new Rect(190, 50 + Screen.height - 280, 140, 100), "RIGHT"))
        {
            // RIGHT is checked last, so it wins if both LEFT and RIGHT report pressed.
            axisH = 1;
        }
    }
}
