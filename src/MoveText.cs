/*
 * Switches a child named Text between two layouts set in the Inspector, each an anchored position
 * plus a font size; Start must have found the child before either method is called.
 */
using UnityEngine;

public class MoveText : MonoBehaviour {

    Transform text;

    public Vector2 position1;
    public Vector2 position2;
    public int fontSize1;
    public int fontSize2;



	// Use this for initialization
	void Start () {
        text = transform.FindChild("Text");


	}
	
	public void NormalPosition()
    {       
        text.GetComponent<RectTransform>().anchoredPosition = position1;
        text.GetComponent<UnityEngine.UI.Text>().fontSize = fontSize1;
        

    }

    public void MovedPosition()
    {
        text.GetComponent<RectTransform>().anchoredPosition = position2;
        text.GetComponent<UnityEngine.UI.Text>().fontSize = fontSize2;

    }
}
