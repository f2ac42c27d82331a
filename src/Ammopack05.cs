/*
 * Works as an ammo pickup: when a collider tagged Player enters the trigger, the coroutine adds
 * value to Globals.Ammo05, spawns Got at the pack and sets intensity to 0.6. OnGUI reads intensity
 * every frame to tint the whole screen with blankTexture, and after duration seconds the coroutine
 * clears the tint and destroys the pack.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[AddComponentMenu("Pickable/Ammopack05")]
public class Ammopack05 : MonoBehaviour
{
    public Texture2D blankTexture;
    private float intensity;
    private int red = 1;
    private int green = 1;
    private int blue = 1;
    public int value = 30;
    public GameObject Got;
    private int duration = 1;
    private GameObject Manager;

    void OnGUI()
    {
        // Red, green and blue are all 1, so the overlay is the texture at full colour with alpha
        // set by intensity; at 0 it is invisible.
        GUI.color = new Color(red, green, blue, intensity);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blankTexture);
    }

    IEnumerator OnTriggerEnter(Collider other)
    {
        string contact = other.transform.tag;
        // intensity is 0.6 from a pickup until the pack goes: entering again meanwhile takes nothing.
        if (contact == "Player" && intensity == 0)
        {
            if (GameObject.Find("GameManager"))
                Manager = GameObject.Find("GameManager");
            else
                print("GameManager missing! ^^");

            // This only prints a warning; the pickup goes on whether or not a GameManager is
            // found.
            if (!Manager || Manager.GetComponent(typeof(GameManager)))
            {
            }
            else
                print("Assign the 'GameManager'-Script to the GameManager!!");

            print("Ammo02  +30");
            Globals.Ammo05 = value + Globals.Ammo05;
            intensity = 0.6f;

            Instantiate(Got, transform.position, transform.rotation);

            yield return new WaitForSeconds(duration);

            intensity = 0;
            Destroy(this.gameObject);
        }
    }
}
