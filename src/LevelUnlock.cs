using UnityEngine;
using UnityEngine.UI;

public class LevelUnlock : MonoBehaviour {
    //This script is Used For Level Locking Option.

    public Sprite Locked;
    string nam;
    int levelnum;
    // Use this for initialization
    void Start ()
    {

        nam = this.gameObject.name;
        // The object name must be a plain integer such as 3, or int.Parse throws.
        levelnum = int.Parse(nam);
	
        // A saved value of 3 enables buttons 1 to 3; an unset key reads 0.
        if (PlayerPrefs.GetInt ("LevelsUnlocked") < levelnum)//If the "LevelsUnlocked" value in Player Prefs is below this level's number, this level is locked and not interactable.
        {
            
            GetComponent<Button> ().interactable = false;
        }
        else//Otherwise this level is unlocked and interactable.
        {
            GetComponent<Button> ().interactable = true;
        }
	
	}
	
	// Update is called once per frame
	void Update () {
     
    }
}
