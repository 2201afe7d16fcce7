/*
 * Lets the player tilt and swipe a world map. While a press is active, each frame reads the touch
 * and tilts this object toward the drag, up to 9 degrees per axis. On release it eases back to no
 * rotation, and a quick, straight swipe also moves to the next or previous world. A world change
 * spawns the new prefab at one worldPlaces slot and slides it to the origin, while the old world
 * slides toward the opposite slot. Both slides use SmoothDamp driven by Invokes that re-arm every
 * frame. The world index i wraps around at both ends of worlds.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapSwipe : MonoBehaviour {
    public List<GameObject> worlds;
    public List<GameObject> skyes;

    int i;

    public Vector2[] worldPlaces;
    public GameObject currentWorld;
    public GameObject prevWorld;

    Vector2 prewTarget;
    float smoothTime;
    bool nextWorldSpawned;

    private Vector2 velocity1 = new Vector2(0, 0);
    private Vector2 velocity2 = new Vector2(0, 0);

    public float rotSensitivityX;
    public float rotSensitivityY;
    private float rotationX;
    private float rotationY;


    public Touch touch;
    private bool couldBeSwipe;
    public float comfortZone;
    public float minSwipeDist;
    public float maxSwipeTime;


    private float startTime;
    private Vector2 startPos;
    private bool swipe;
	// Use this for initialization


    void Awake()
    {
        i = 0;
        currentWorld = Instantiate(worlds[i]);
    }

	void Start () {
        Invoke("ResetToOriginalRotation", 0.0f);
	}

    /// <summary>
    /// Called from the event system; it sets swipe so that Update polls the touch until the touch
    /// ends or is cancelled.
    /// </summary>
    public void SwipePress(UnityEngine.EventSystems.BaseEventData eventData)
    {
        swipe = true;
    }
	
	// Update is called once per frame
	void Update () {
       if(swipe)
       {
           Swipe();
       }

        
	   
	}


    void Swipe()
    {
        // The touch is read from Input only on Android and iOS; on other platforms the touch field
        // keeps whatever value it already holds.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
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
                // A swipe is ruled out only when the drag passes comfortZone on both axes at once;
                // movement along one axis alone does not rule it out.
                if (Mathf.Abs(touch.position.x - startPos.x) > comfortZone && Mathf.Abs(touch.position.y - startPos.y) > comfortZone)
                {
                    couldBeSwipe = false;
                }
                
                CancelInvoke("ResetToOriginalRotation");
                // Pixel offset times sensitivity gives degrees. For example, 300 px × 0.05 = 15,
                // which is clamped to 9.
                rotationX = (touch.position.x - startPos.x) *rotSensitivityX;
                rotationY = (touch.position.y - startPos.y) *rotSensitivityY;


                rotationX = ClampAngle(rotationX, -9, 9);
                rotationY = ClampAngle(rotationY, -9, 9);

                var yQuat = Quaternion.AngleAxis(rotationX, -Vector3.up);
                var xQuat = Quaternion.AngleAxis(rotationY, Vector3.right);


                // Moving 20% of the way each frame eases the tilt toward its target instead of
                // snapping to it.
                transform.rotation = Quaternion.Slerp(transform.rotation, yQuat * xQuat, 0.2f);
                break;

            case TouchPhase.Stationary:
                // Holding the finger still at any point cancels the swipe, though later moves
                // still tilt the map.
                couldBeSwipe = false;
                break;

            case TouchPhase.Ended:
                swipe = false;
                Invoke("ResetToOriginalRotation", 0.0f);

                float swipeTime = Time.time - startTime;
                Vector2 swipeMove = touch.position - startPos;
                // For example, with minSwipeDist 100 and maxSwipeTime 0.5, a 200 px leftward drag
                // in 0.3 s has |x| > |y| and x < 0. It calls ChangeWorldMap(1, 2): the next world
                // appears at slot 2 and the old one heads for slot 1.
                if ((couldBeSwipe) && (swipeTime < maxSwipeTime) && (swipeMove.magnitude > minSwipeDist))
                {
                    if (Mathf.Abs(swipeMove.x) > Mathf.Abs(swipeMove.y))
                    {
                        if (swipeMove.x < 0)
                            ChangeWorldMap(1, 2);
                        else
                            ChangeWorldMap(-1, 1);
                    }
                    else
                    {
                        if (swipeMove.y > 0)
                            ChangeWorldMap(1, 4);
                        else
                            ChangeWorldMap(-1, 3);
                    }
                }
                break;

            case TouchPhase.Canceled:
                swipe = false;
                Invoke("ResetToOriginalRotation", 0.0f);
                break;
        }

        

    }

    /// <summary>
    /// Values beyond ±360 lose one full turn before clamping, so 370 becomes 10 and then 9.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// It re-arms every frame, easing 5% toward identity, and stops only when the rotation compares
    /// equal to identity; Unity's quaternion equality is approximate, which lets this happen.
    /// </summary>
    void ResetToOriginalRotation()
    {
        Invoke("ResetToOriginalRotation", Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, 0.05f);
        if (transform.rotation == Quaternion.identity)
        {
            CancelInvoke("ResetToOriginalRotation");
        }
    }

    void ChangeWorldMap(int change, int whichNextPlace)
    {
        // No new world is spawned while the current one is still more than 1 unit from the origin;
        // a swipe in that time only restarts the slide.
        if (!nextWorldSpawned)
        {
            CancelInvoke("MoveWorldToTarget");
            // A world still sliding out from an earlier change is destroyed before prevWorld is
            // reassigned.
            Destroy(prevWorld);
            

            

            // The index wraps: with 3 worlds, i = 2 with change +1 becomes 0, and i = 0 with
            // change −1 becomes 2.
            if (change > 0)
            {
                if (i < worlds.Count-1)
                    i = i + change;
                else
                    i = 0;
            }


            if (change < 0)
            {
                if (i > 0)
                    i = i + change;
                else
                    i = worlds.Count - 1;
            }

            prevWorld = currentWorld;
            currentWorld = null;

            currentWorld = (GameObject)Instantiate(worlds[i], worldPlaces[whichNextPlace] , Quaternion.identity);

            // The old world goes to the slot opposite the new world's spawn slot: slots 1 and 2
            // pair up with 0.6 s, slots 3 and 4 with 0.4 s. This means worldPlaces needs at least
            // five entries.
            switch (whichNextPlace)
            {
                case 1:
                    prewTarget = worldPlaces[2];
                    smoothTime = 0.6f;
                    
                    break;
                case 2:
                    prewTarget = worldPlaces[1];
                    smoothTime = 0.6f;
                    
                    break;
                case 3:
                    prewTarget = worldPlaces[4];
                    smoothTime = 0.4f;
                    
                    break;
                case 4:
                    prewTarget = worldPlaces[3];
                    smoothTime = 0.4f;
                    
                    break;
            }
            nextWorldSpawned = true;
        }

        CancelInvoke("MoveWorldToTarget");
        Invoke("MoveWorldToTarget", 0.0f);
        
    }

    /// <summary>
    /// velocity1 and velocity2 hold SmoothDamp's state between calls and are not reset when the
    /// world changes.
    /// </summary>
    void MoveWorldToTarget()
    {
        Invoke("MoveWorldToTarget", Time.deltaTime);


        prevWorld.transform.position = Vector2.SmoothDamp(prevWorld.transform.position, prewTarget, ref velocity1, smoothTime);

        currentWorld.transform.position = Vector2.SmoothDamp(currentWorld.transform.position, new Vector2(0, 0), ref velocity2, smoothTime);

        // Within 1 unit of the origin, a new swipe can spawn a world again; within 0.05 the slide
        // stops and the old world is destroyed.
        if (currentWorld.transform.position.x < 1f)
        {
            if (currentWorld.transform.position.x > -1f)
            {
                if (currentWorld.transform.position.y > -1f)
                {
                    if (currentWorld.transform.position.y < 1f)
                    {
                        nextWorldSpawned = false;
                    }
                }
            }
        }

        if (currentWorld.transform.position.x < 0.05f)
        {
            if (currentWorld.transform.position.x > -0.05f)
            {
                if (currentWorld.transform.position.y > -0.05f)
                {
                    if (currentWorld.transform.position.y < 0.05f)
                    {
                        CancelInvoke("MoveWorldToTarget");
                        Destroy(prevWorld);
                    
                    }
                }
            }
        }


    }
        


}
