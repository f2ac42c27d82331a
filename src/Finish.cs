/*
 * When a Player-tagged collider enters the trigger, it freezes game time, mutes audio and covers
 * the screen with goalTexture.
 */
using UnityEngine;

[AddComponentMenu("Level/Finish")]
public class Finish : MonoBehaviour {

	public Texture2D goalTexture;
	
	private bool finish;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter(Collider other) {		
		string tag = other.transform.tag;
		
		if(tag == "Player") {
			finish = true;
			print("Finished the Level!");
			
			// OnGUI still runs at timeScale 0, so the goal screen keeps drawing.
			Time.timeScale = 0;
			AudioListener.volume = 0;
			}
	}
	
	public virtual void OnGUI() {
		if(finish == true) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), goalTexture); 
	}
}
}
