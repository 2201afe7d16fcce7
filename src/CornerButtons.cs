using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;


/// <summary>
/// Touch button states are set by UI event callbacks and read through ButtonAttributes.
/// </summary>
public class CornerButtons : MonoBehaviour, IEventSystemHandler
{
    //Swipe controlls
    public float comfortZone;         // in pixels, the minimum movement to decide which direction to swipe towards
    public float minSwipeDist;        // in pixels, decides how far player has to swipe before it is a swipe
    public float maxSwipeTime;        // in seconds, decides how little time we want to pass for it to be a swipe
    public Touch touch;
    private static TouchCreator lastFakeTouch;

    private GameObject Player;
    private PhysicsTEST playerScript;
    private float startTime;
    private Vector2 startPos;

    private bool couldBeSwipe;

    private RailCheck railScript;

    private bool[] buttonAttributes = new bool[4];
    public bool[] ButtonAttributes { get { return buttonAttributes; } set { buttonAttributes = value; } }
    //0 = Left
    //1 = Right
    //2 = LeftSwipe
    //3 = RightSwipe

    public void leftPressed(BaseEventData eventData)
    {
        buttonAttributes[0] = true;
    }

    public void leftNotpressed(BaseEventData eventData)
    {
        buttonAttributes[0] = false;
    }

    public void rightPressed(BaseEventData eventData)
    {
        buttonAttributes[1] = true;
    }

    public void rightNotpressed(BaseEventData eventData)
    {
        buttonAttributes[1] = false;
    }

    public void leftSwipePressed(BaseEventData eventData)
    {
        buttonAttributes[2] = true;
    }

    public void rightSwipePressed(BaseEventData eventData)
    {
        // The swipe flags stay set until a touch ends inside SwipeVertical.
        buttonAttributes[3] = true;
    }
    void Start()
    {
        this.Player = GameObject.Find("PlayerControllerTEST");
        playerScript = this.Player.GetComponent<PhysicsTEST>();
    }

    void Update()
    {
        if (buttonAttributes[2])
        {
            SwipeVertical("left");
        }

        if (buttonAttributes[3])
        {
            SwipeVertical("right");
        }
    }

    void SwipeVertical(string whichButton)
    {
        // Only phones read a live touch, and wait while no finger is down. On other platforms the
        // public touch field keeps whatever was assigned to it.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touches.Length == 0) return;
            touch = Input.touches[0];
        }
        switch (touch.phase)
        {
            case TouchPhase.Began:
                couldBeSwipe = true;
                startPos = touch.position;
                startTime = Time.time;
                break;
            case TouchPhase.Moved:
                // Drifting sideways past comfortZone, or holding still, rules the touch out as a
                // swipe.
                if (Mathf.Abs(touch.position.x - startPos.x) > comfortZone)
                {
                    couldBeSwipe = false;
                }
                break;
            case TouchPhase.Stationary:
                couldBeSwipe = false;
                break;
            case TouchPhase.Ended:

                float swipeTime = Time.time - startTime;
                float swipeDist = (touch.position - startPos).magnitude;
                // All three conditions must hold. With minSwipeDist 50, a move of 30 down and 40
                // across is exactly 50 and does not count.
                if ((couldBeSwipe) && (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist))
                {
                    // Mathf.Sign returns 1 for zero, so only a strictly downward move gives -1.
                    var swipeValue = Mathf.Sign(touch.position.y - startPos.y);
                    if (swipeValue == -1)
                    {


                        if (whichButton == "right")
                        {
                            Debug.Log("rightSwipe");
                        }
                        if (whichButton == "left")
                        {
                            Debug.Log("leftSwipe");
                        }
                    }
                }
                // Both swipe flags clear whenever a touch ends, whether it was a swipe or not.
                buttonAttributes[2] = false;
                buttonAttributes[3] = false;
                break;
        }
    }
    public static List<Touch> GetTouches()
    {

        var result = new List<Touch>();

        result.AddRange(Input.touches);

        return result;
    }
}
