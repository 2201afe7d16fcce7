/*
 * Hides whatever panel object is passed to ExitPanel by deactivating it.
 */
using UnityEngine;

public class ShutPanel : MonoBehaviour {
    

public void ExitPanel(GameObject panel)
    {
        panel.SetActive(false);
    }

}
