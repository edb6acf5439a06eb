using UnityEngine;

//Controls game over
public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //If the player hits 'Q' key on keyboard, or ESC key on keyboard, quit game
        if (Input.GetKeyDown("q") || Input.GetKeyDown(KeyCode.Escape))
        {
            // Quit has no effect inside the Unity editor, only in a built player.
            Application.Quit();
        }
	}

    //GUI text that says Game Over
    void OnGUI()
    {
        //Get the screen size, divide by 2 and take 75 away, to center the screen in the X and Y-axis
        GUI.Label(new Rect(Screen.width/2-75, Screen.height/2 -75, 150, 150), "Game Over!\nYour score was: "+ Score.getScore());
    }

}
