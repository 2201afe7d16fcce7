/*
 * Moves an orthographic camera after the player through several follow modes. Each mode is a
 * method that reschedules itself with Invoke every Time.deltaTime until it is stopped by
 * CancelInvoke with its name. Start puts the camera on the crate and starts only the horizontal
 * offset loop; the other public loops are not started in this class. The offset loop eases
 * cameraOffsetX and cameraOffsetY through ChangeCameraOffset, and MoveWithPlayer adds both offsets
 * to its target. Zoom runs from Update whenever Zoomsize holds a nonzero size.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private float targetY;
    private float oldPlatformY;
    private float cameraOffsetX;
    private float cameraOffsetY;
    public float maxCameraOffSetX = 3;
    public float maxCameraOffSetY;
    private float speedFactor = 3.4f;
    private float cameraVelocity;
    /// <summary>
    /// Every position SmoothDamp in the follow modes shares this velocity, so a mode switch carries
    /// the camera's current speed into the new mode.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    private int direction;
    private float directionTimer;
    private float playerNotMoving;
    private float goingDownTimer;

    public float GoingDownTimer { get { return goingDownTimer; } set { goingDownTimer = value; } }

    private GameObject player;
    private GameObject playerBody;
    private PhysicsTEST playerScript;
    public Transform cameraTarget;
    public float smoothTime;
    private float velocityY;
    private float zoomVelocity;

    /// <summary>
    /// Pending orthographic size. A value of 0 means no zoom is running, and Zoom sets it back to 0
    /// once the size is reached.
    /// </summary>
    private float zoomSize;
    public float Zoomsize { get { return zoomSize; } set { zoomSize = value; } }

    private bool outOfBorders;
    private Transform startBox;
    private Vector3 skyVelocity = new Vector3(0, 0, 0);

    [SerializeField]
    private GameObject sky;
    void Start()
    {
        sky = GameObject.Find("Sky");
        startBox = GameObject.Find("crate").GetComponent<Transform>();
        outOfBorders = false;
        player = GameObject.Find("PlayerControllerTEST");
        playerBody = GameObject.Find("Player");
        cameraTarget = player.transform;
        // A z of -10 keeps the camera in front of the 2D scene, and every target below uses the
        // same z.
        transform.position = new Vector3(startBox.position.x, startBox.position.y, -10);
        playerScript = player.GetComponent<PhysicsTEST>();
        cameraOffsetX = 0;
        cameraOffsetY = 2;
        // Seeds oldPlatformY so that MoveWithPlayer's hold branch has a height to fall back on.
        oldPlatformY = playerScript.CamFollow.position.y;
        Invoke("CountOffsetAndSpeedNormally", 0);
    }

    void Update()
    {
        if (zoomSize != 0)
        {
            Zoom(zoomSize);
        }
    }

    public void CountOffsetAndSpeedNormally()
    {
        // Rescheduling first keeps the loop running about once a frame. Each extra Invoke of the
        // same name starts a second chain alongside the first, so callers cancel the loop before
        // they start it again.
        Invoke("CountOffsetAndSpeedNormally", Time.deltaTime);

        //Horizontal offset
        if (playerScript.PlayerVelocity.x > 0.2f)
        {
            directionTimer = 0;    //Update directionTimer
            ChangeCameraOffset(maxCameraOffSetX, cameraOffsetY); //Direction is to the right

        }
        else if (playerScript.PlayerVelocity.x < -0.2f)
        {
            directionTimer = 0;    //Update directionTimer
            ChangeCameraOffset(-maxCameraOffSetX, cameraOffsetY); //Direction is to the left
        }
        else //Player velocity is 0
        {
            // Counts the seconds the player stands still. With maxCameraOffSetX at 3, the camera
            // keeps leading by up to 3 units and eases back to centre only after more than one
            // second at rest.
            directionTimer += Time.deltaTime;
            if (directionTimer > 1)
                ChangeCameraOffset(0, cameraOffsetY);
        }
    }

    public void WallJumpCamera()
    {
        Invoke("WallJumpCamera", Time.deltaTime);
        // Let d be player y minus camera y. If -4 <= d < -2, the camera aims 1.5 below the player;
        // if 2 < d <= 4, it aims 2.5 above; both move fast with a max speed of 7.5. If |d| <= 2,
        // it aims 1 above, more slowly. Beyond 4 either way it does not move this tick.
        if (player.transform.position.y - transform.position.y < -2 && player.transform.position.y - transform.position.y >= -4)
        {
            transform.position = Vector3.SmoothDamp(transform.position,
            new Vector3(cameraTarget.position.x, player.transform.position.y - 1.5f, -10), ref velocity, 0.1f, 7.5f);
        }
        else if (player.transform.position.y - transform.position.y > 2 && player.transform.position.y - transform.position.y <= 4)
        {
            transform.position = Vector3.SmoothDamp(transform.position,
            new Vector3(cameraTarget.position.x, player.transform.position.y + 2.5f, -10), ref velocity, 0.1f, 7.5f);
        }
        else if (player.transform.position.y - transform.position.y <= 2 && player.transform.position.y - transform.position.y >= -2)
        {
            transform.position = Vector3.SmoothDamp(transform.position,
           new Vector3(cameraTarget.position.x, player.transform.position.y + 1, -10), ref velocity, 0.3f, 5f);
        }

    }

    public void CheckIfGoingOutOfBorders()
    {


    }
    public void DeathCamera()
    {

        Invoke("DeathCamera", Time.deltaTime);
        transform.position = Vector3.SmoothDamp(transform.position,
            new Vector3(cameraTarget.position.x, cameraTarget.position.y, -10), ref velocity, 0.4f);

    }
    public void RailCamera()
    {
        Invoke("RailCamera", Time.deltaTime);
        // Keeps targetY on the CamFollow height, although this mode aims at cameraTarget's own y,
        // three units to its right.
        targetY = playerScript.CamFollow.position.y;
        transform.position = Vector3.SmoothDamp(transform.position,
            new Vector3(cameraTarget.position.x + 3, cameraTarget.position.y, -10), ref velocity, 0.2f);

    }

    //Localize camera function to only control the camera
    //Counting the offset and speed of the camera happens elsewhere
    public void MoveWithPlayer()
    {
        Invoke("MoveWithPlayer", Time.deltaTime);


        //Along the y-axis
        if (playerScript.CamFollow.position.y - player.transform.position.y > -4 && playerScript.CamFollow.position.y - player.transform.position.y < 4)
        {
            targetY = Mathf.SmoothDamp(targetY, playerScript.CamFollow.position.y, ref velocityY, 0.2f);
            oldPlatformY = targetY;
            ChangeCameraOffset(cameraOffsetX, maxCameraOffSetY);
        }
        else if (oldPlatformY - player.transform.position.y > -4 && oldPlatformY - player.transform.position.y < 4)
        {
            targetY = Mathf.SmoothDamp(targetY, oldPlatformY, ref velocityY, 0.2f);
        }
        else
        {
            // Outside both bands, the vertical offset leans toward the direction of travel.
            // Between -0.3 and 0.3, it keeps its current value.
            if (playerScript.PlayerVelocity.y > 0.3f)
                ChangeCameraOffset(cameraOffsetX, maxCameraOffSetY);
            else if (playerScript.PlayerVelocity.y < -0.3f)
                ChangeCameraOffset(cameraOffsetX, -maxCameraOffSetY);

            targetY = Mathf.SmoothDamp(targetY, player.transform.position.y, ref velocityY, 0.3f);
        }

        Vector3 targetPosition = new Vector3(cameraTarget.position.x + cameraOffsetX, targetY + cameraOffsetY, -10);
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);

    }

    public void MoveWithBox()
    {
        Invoke("MoveWithBox", Time.deltaTime);
        targetY = startBox.position.y;
        Vector3 targetPosition = new Vector3(startBox.position.x, targetY, -10);
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 0.2f);
    }

    public void Zoom(float sizeChange)
    {
        GetComponent<Camera>().orthographicSize = Mathf.SmoothDamp(GetComponent<Camera>().orthographicSize, sizeChange, ref zoomVelocity, 0.5f);
        // The sky is scaled to 0.2 times the size, so a size of 5 gives a scale of 1 in x and y.
        sky.transform.localScale = Vector3.SmoothDamp(sky.transform.localScale, new Vector3(0.2f * sizeChange, 0.2f * sizeChange, 1), ref skyVelocity, 0.5f);
        // Exact equality ends the zoom and clears zoomSize, which stops Update from calling Zoom.
        if (GetComponent<Camera>().orthographicSize == sizeChange)
        {
            zoomSize = 0;
        }
    }

    private float offsetXVel;
    private float offsetYVel;

    /// <summary>
    /// Eases the offsets toward the given values over about 1 s horizontally and 0.5 s vertically.
    /// It is called once per loop tick, so each call moves only one step.
    /// </summary>
    public void ChangeCameraOffset(float changeX, float changeY)
    {
        cameraOffsetX = Mathf.SmoothDamp(cameraOffsetX, changeX, ref offsetXVel, 1f);

        cameraOffsetY = Mathf.SmoothDamp(cameraOffsetY, changeY, ref offsetYVel, 0.5f);
    }

    /// <summary>
    /// Zeroes the player's velocity and snaps the camera onto the target with the current vertical
    /// offset. It also sets targetY to the same height, so the next MoveWithPlayer tick smooths
    /// from there and not from a stale value.
    /// </summary>
    public void ResetPositionToPlayer()
    {
        playerScript.PlayerVelocity = new Vector2(0, 0);
        cameraOffsetX = 0;
        transform.position = new Vector3(cameraTarget.position.x, playerScript.CamFollow.position.y + cameraOffsetY, -10);
        targetY = playerScript.CamFollow.position.y;
    }
}
