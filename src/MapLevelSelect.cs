/*
 * Clicking this object's collider plays the menu sound and loads scene index level synchronously.
 */
using UnityEngine;

public class MapLevelSelect : MonoBehaviour {
    public int level;

	void OnMouseDown()
    {
        SoundManager.PlaySFX("menueteen_ph");
        Application.LoadLevel(level);
        

    }
	
}
