using UnityEngine;

public class Score : MonoBehaviour {

	/// <summary>
	/// Static, so every Score instance shares one total, and loading a scene leaves it unchanged.
	/// </summary>
	private static int score;
	public float debugScore;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Adds s to the running total; pass a negative value to subtract.
	/// </summary>
	public static void addScore(int s) {
		score += s;
	}
	
	public static int getScore(){
		return score;
	}
	// Update is called once per frame
	void Update () {
		if (getScore () >= 300 && debugScore == 0) {
			Application.LoadLevel ("GameOver");
				}

		if (Input.GetKeyDown ("q") || Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}
	}

	void OnGUI(){
		GUI.Label(new Rect(10, 10, 75, 75), "Score: "+score);

		
		if(GUI.Button (new Rect(Screen.width-150, Screen.height-325, 100, 100), "Debug")){
			// Toggles between 0 and 1; any nonzero value stops the switch to the game-over scene.
			if(debugScore == 0){
				debugScore = 1;
			}
			
			else{
				debugScore = 0;
			}
			
		}
		
		GUI.Label(new Rect(10, 50, 75, 75), "Debug: "+debugScore);
	}
}
