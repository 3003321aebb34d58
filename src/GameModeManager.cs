using UnityEngine;

public class GameModeManager : MonoBehaviour {

    public static  GameModeManager instance =  null;
    public GameMode gamePlayMode;

    void Awake()
    {
        // The first instance stays across scene loads; a later duplicate destroys its own object,
        // so the first one's gamePlayMode is kept.
        if(instance == null){
            instance = this;
        }else if(instance != this){
            Destroy(gameObject);
        }
        
        DontDestroyOnLoad(gameObject);
        name = "[MANAGER]GameModeManager";
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
