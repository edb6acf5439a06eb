using UnityEngine;

//Spawns box when the player hits the 'B' key or a button
public class BoxSpawner : MonoBehaviour
{
    private float boxSpawn;
    public GameObject Cube;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        //If the player hits 'B' on their keyboard, or presses the 'Box' button
        if (Input.GetKeyDown("b") || boxSpawn == 1)
        {
            //Create a Vctor3, and instantiate (spawn) the box
            Vector3 spawnPoint = new Vector3(0, 10, 10);
            // Spawn point is a fixed world position (0, 10, 10) and does not follow the cannon.
            // CollisionDetection finds boxes by name, so this prefab's name plus Unity's "(Clone)"
            // suffix must match what it checks.
            Instantiate(Cube, spawnPoint, transform.rotation);
        }

        //No matter what, reset boxSpawn to 0 once it has been read
        boxSpawn = 0;
    }

    //Create buttons
    private void OnGUI()
    {
        //If the box button is clicked boxSpawn equals 1
        if (GUI.Button(new Rect(Screen.width - 300, Screen.height - 325, 100, 100), "Box!"))
        {
            // Set here and read in Update, so a click becomes at most one spawn; Update clears it
            // again once read.
            boxSpawn = 1;
        }
    }
}
