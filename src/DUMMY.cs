using UnityEngine;

public class DUMMY : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        // Overwrites these three values on every Awake, replacing anything saved earlier.
        PlayerPrefs.SetInt("SP_KillTarget", 20);
        PlayerPrefs.SetInt("SP_Lives", 20);
        PlayerPrefs.SetInt("SP_Time", 5);
        PlayerPrefs.Save();
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
