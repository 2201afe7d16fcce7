/*
 * Respawns the player either at the Start object or at the last saved checkpoint, and puts the
 * level back into a playable state. Start finds the scene objects by name and collects falling
 * platforms and closing walls by tag once. Both respawn methods fade the black overlay, zoom the
 * camera to 5, move the player and RailCheck, reset the timer, platforms and walls, and restart
 * the camera loops. SaveCheckPoint records the transform, the elapsed time and the target index
 * that SpawnToCheckPoint restores.
 */
using UnityEngine;

public class CheckpointSystem : MonoBehaviour
{

    private GameObject StartPlace;
    private GameObject Player;
    private GameObject GameGUI;
    private GameObject mainCamera;
    private GameObject playerRig;
    private GameObject RailCheck;
    private Transform lastCheckPoint;
    private GameObject[] checkPoints;
    private GameObject[] fallingPlatforms;
    private GameObject[] closingWalls;

    private float lastCheckPointTime;
    private int lastTargetTime;

    private PhysicsTEST playerScript;
    private CameraController cameraScript;

    private GameObject smoothBlack;

    void Start()
    {
        smoothBlack = GameObject.Find("SmoothBlack");
        StartPlace = GameObject.Find("Start");
        // FindGameObjectsWithTag returns only active objects, so the platforms are collected here
        // before any has fallen and switched itself off. Keeping this array is what lets a respawn
        // reactivate them.
        fallingPlatforms = GameObject.FindGameObjectsWithTag("FallingPlatform");
        closingWalls = GameObject.FindGameObjectsWithTag("ClosingWall");
        this.Player = GameObject.Find("PlayerControllerTEST");
        this.RailCheck = GameObject.Find("RailCheck");
        GameGUI = GameObject.Find("GameGUICanvas");
        mainCamera = GameObject.Find("Main Camera");
        // Until SaveCheckPoint is called, a checkpoint respawn goes to the start.
        lastCheckPoint = StartPlace.transform;
        playerRig = GameObject.Find("Player");
        playerScript = Player.GetComponent<PhysicsTEST>();
        cameraScript = mainCamera.GetComponent<CameraController>();
    }

    void Update()
    {

    }

    public void SpawnToStart()
    {
        smoothBlack.SetActive(true);
        smoothBlack.GetComponent<SmoothBlack>().LerpTime = 0.55f;
        smoothBlack.GetComponent<SmoothBlack>().Invoke("RunLerpBlackAlphaTrue", 0);
        cameraScript.Zoomsize = 5;
        // Checkpoints are gathered again on each call, unlike the platforms and walls.
        checkPoints = GameObject.FindGameObjectsWithTag("CheckPoint");
        // The player script stays off while the position, rail flag and velocity are reset, then
        // is turned back on.
        playerScript.enabled = false;
        playerScript.CheckPointsPassed = 0;
        this.Player.transform.position = StartPlace.transform.position;
        this.RailCheck.transform.position = StartPlace.transform.position;
        this.RailCheck.GetComponent<RailCheck>().rail = false;
        this.Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        playerScript.enabled = true;
        this.Player.transform.rotation = Quaternion.identity;
        lastCheckPoint = StartPlace.transform;
        // A fresh run restarts the timer at 0.
        GameGUI.GetComponent<Timer>().GameTimer = 0;
        GameGUI.GetComponent<Timer>().ConvertToRightForm();
        GameGUI.GetComponent<Timer>().ResetToCorrectTargetTimer();

        for (int i = 0; i < checkPoints.Length; i++)
        {
            // Re-enables every checkpoint collider found, so each checkpoint can be passed again.
            checkPoints[i].GetComponent<Collider2D>().enabled = true;
        }

        for (int i = 0; i < fallingPlatforms.Length; i++)
        {
            if (fallingPlatforms[i].activeSelf == false)
                fallingPlatforms[i].SetActive(true);
            // Restores the number of player touches the platform takes before it drops.
            fallingPlatforms[i].GetComponent<FallingPlatform>().Bcount = fallingPlatforms[i].GetComponent<FallingPlatform>().bCountE;
        }

        for (int i = 0; i < closingWalls.Length; i++)
        {
            closingWalls[i].GetComponent<ClosingWall>().ResetPosition();
        }

        cameraScript.cameraTarget = this.Player.transform;
        playerScript.CheckRaycast();
        cameraScript.ResetPositionToPlayer();
        // Each camera loop reschedules itself, so it is cancelled by name before it starts again.
        // Without this, a second chain of the same method would run alongside the first.
        cameraScript.CancelInvoke("DeathCamera");
        cameraScript.CancelInvoke("WallJumpCamera");
        cameraScript.CancelInvoke("MoveWithPlayer");
        cameraScript.CancelInvoke("CountOffsetAndSpeedNormally");
        cameraScript.cameraTarget = this.Player.transform;
        cameraScript.Invoke("CountOffsetAndSpeedNormally", 0);
        cameraScript.Invoke("MoveWithPlayer", 0);
        this.Player.GetComponent<PhysicsTEST>().ResetThings();
        SoundManager.StopSFX();
        SoundManager.PlaySFX(SoundManager.LoadFromGroup("RespawnSounds"));
    }

    /// <summary>
    /// Keeps a reference to the transform, so the respawn position is read from it at respawn time.
    /// </summary>
    public void SaveCheckPoint(Transform checkPointPosition, float currentTime, int currentTargetTimer)
    {
        lastCheckPoint = checkPointPosition;
        lastCheckPointTime = currentTime;
        lastTargetTime = currentTargetTimer;
    }

    public void SpawnToCheckPoint(bool isRewind)
    {
        smoothBlack.SetActive(true);
        smoothBlack.GetComponent<SmoothBlack>().LerpTime = 0.55f;
        smoothBlack.GetComponent<SmoothBlack>().Invoke("RunLerpBlackAlphaTrue", 0);
        cameraScript.Zoomsize = 5;
        playerScript.enabled = false;
        this.Player.transform.position = lastCheckPoint.position;
        this.RailCheck.transform.position = lastCheckPoint.transform.position;
        this.RailCheck.GetComponent<RailCheck>().rail = false;
        this.Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        playerScript.enabled = true;
        this.Player.transform.rotation = Quaternion.identity;
        // Only a rewind puts the timer and target index back to their checkpoint values. Otherwise
        // the timer keeps its current time.
        if (isRewind == true)
        {
            GameGUI.GetComponent<Timer>().GameTimer = lastCheckPointTime;
            GameGUI.GetComponent<Timer>().ConvertToRightForm();
            GameGUI.GetComponent<Timer>().I = lastTargetTime;
            GameGUI.GetComponent<Timer>().ResetToCorrectTargetTimer();
        }

        // Checkpoint colliders are left as they are on this path.
        for (int i = 0; i < fallingPlatforms.Length; i++)
        {
            if (fallingPlatforms[i].activeSelf == false)
                fallingPlatforms[i].SetActive(true);
            fallingPlatforms[i].GetComponent<FallingPlatform>().Bcount = fallingPlatforms[i].GetComponent<FallingPlatform>().bCountE;
        }

        for (int i = 0; i < closingWalls.Length; i++)
        {
            // Each wall decides for itself whether it reopens, based on its NextCheckPoint.
            closingWalls[i].GetComponent<ClosingWall>().ResetPosition();
        }

        cameraScript.cameraTarget = this.Player.transform;
        playerScript.CheckRaycast();
        cameraScript.ResetPositionToPlayer();
        cameraScript.CancelInvoke("DeathCamera");
        cameraScript.CancelInvoke("WallJumpCamera");
        cameraScript.CancelInvoke("MoveWithPlayer");
        cameraScript.cameraTarget = this.Player.transform;
        cameraScript.CancelInvoke("CountOffsetAndSpeedNormally");
        cameraScript.Invoke("CountOffsetAndSpeedNormally", 0);
        // Here MoveWithPlayer starts 0.1 s later, while the offset loop starts at once.
        cameraScript.Invoke("MoveWithPlayer", 0.1f);
        this.Player.GetComponent<PhysicsTEST>().ResetThings();
        SoundManager.StopSFX();
        SoundManager.PlaySFX(SoundManager.LoadFromGroup("RespawnSounds"));
    }
}
