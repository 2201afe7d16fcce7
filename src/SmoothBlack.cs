/*
 * Fades a black full-screen Image and, in tutorial mode, also ramps Time.timeScale.
 * RunLerpBlackAlphaTrue and RunLerpBlackAlphaFalse run as per-frame loops, each stepping the alpha
 * through LerpBlackAlpha. Outside the tutorial a loop stops at its target, and fading out also
 * deactivates this object. In the tutorial, timeLerp moves the time scale between 1 and about 0.3
 * and ends the loop instead. Update picks which loop runs from CornerButtons.ButtonAttributes and
 * the disabled flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothBlack : MonoBehaviour {
    float smoothFactor = 1;
    [Tooltip("Set Speed to Fade Effect, 0-x")]
    public float smoothFactorE = 1f;
    [Tooltip("Set Max Darkness to Fade Effect, 0-1")]
    public float maxDarknessE = 1f;
    float maxDarkness = 1;
    public float smoothFactorTime = 1;

    Image smoothBlack;
    /// <summary>
    /// Current black alpha.
    /// </summary>
    float lerpTime;
    /// <summary>
    /// Time scale the tutorial ramps between .001 and 1.
    /// </summary>
    float lerpTime2;
    public PhysicsTEST pC;
    public Tutorial tutorials;
    public CornerButtons cornerButtonsScript;
    public float tutorialMaxDarkness;
    public float tutorialSmoothFactor;

    public float LerpTime
    {
        get
        {
            return lerpTime;
        }

        set
        {
            lerpTime = value;
        }
    }

    public bool tutorial;
    public bool disabled;
    public bool disabled2;
    public bool disabled3;

    void Start () {
        smoothBlack = GetComponent<Image>();
        // Starts fully dark at maxDarkness, then Start begins fading out at once.
        lerpTime = maxDarkness;
        lerpTime2 = 1;

        smoothBlack.color = new Color(0, 0, 0, lerpTime);
		Invoke ("RunLerpBlackAlphaTrue", 0f);
    }

    void Update()
    {
        if(pC != null)
        {
            // When the player first lands during the tutorial, the overlay closes and the tutorial
            // ends.
            if(pC.FirstTimeToGround && tutorial)
            {
                close();
                tutorials.end2();
            }
        }
        if (tutorial)
        {
            if (!disabled3)
            {
                if (disabled)
                {
                    pC.canMove = false;
                }

                if (cornerButtonsScript.ButtonAttributes[1] && !disabled)
                {
                    RunLerpBlackAlphaTrue();
                }

                if (!cornerButtonsScript.ButtonAttributes[1] && !disabled && disabled2)
                {
                    RunLerpBlackAlphaFalse();
                }

                if (!cornerButtonsScript.ButtonAttributes[1] && disabled)
                {
                    if (tutorials.tutorial == 1)
                    {
                        Debug.Log("moi");
                        RunLerpBlackAlphaTrue();
                        if (Time.timeScale == 1)
                        {
                            tutorials.end();
                        }
                    }
                    if (tutorials.tutorial == 2)
                    {
                        tutorials.end();
                    }                    
                }

            }
            if (cornerButtonsScript.ButtonAttributes[0] && disabled && disabled3)
            {
                RunLerpBlackAlphaTrue();
            }

            if (!cornerButtonsScript.ButtonAttributes[0] && disabled && disabled2 && disabled3)
            {
                RunLerpBlackAlphaFalse();
            }
        }
    }

    public void RunLerpBlackAlphaTrue()
    {
        // Reschedules itself every frame until LerpBlackAlpha or timeLerp cancels the Invoke,
        // which makes it a frame loop. The call is scheduled first, so a cancel below stops it.
        Invoke("RunLerpBlackAlphaTrue", Time.deltaTime);
        // Lifts a near-stopped time scale back to 0.1, since timeLerp can leave .001 and the
        // scaled-time Invoke delays would crawl.
        if(Time.timeScale < 0.1f)
        {
            Time.timeScale = 0.1f;
        }
        if (tutorial)
        {
            smoothFactor = tutorialSmoothFactor;
            maxDarkness = tutorialMaxDarkness;
            // In the tutorial, timeLerp cancels this loop when time reaches 1, whatever the alpha
            // is then.
            timeLerp(false);
            pC.canMove = true;
        }
        else
        {
            maxDarkness = maxDarknessE;
            smoothFactor = smoothFactorE;
        }
        LerpBlackAlpha(true);
    }
    public void RunLerpBlackAlphaFalse()
    {
        Invoke("RunLerpBlackAlphaFalse", Time.deltaTime);
        if (tutorial)
        {
            smoothFactor = tutorialSmoothFactor;
            maxDarkness = tutorialMaxDarkness;
            timeLerp(true);
            pC.canMove = false;
        }
        else
        {
            maxDarkness = maxDarknessE;
            smoothFactor = smoothFactorE;
        }
        LerpBlackAlpha(false);
    }

    public void LerpBlackAlpha(bool ToAlpha)
    {
        if (ToAlpha)
        {
            // Stops at 0.08. Example: smoothFactor 1 at 60 fps takes about 55 frames from alpha 1.
            if (lerpTime > 0.08f)
            {
                lerpTime -= Time.deltaTime * smoothFactor;
            }
            else
            {
                if (!tutorial)
                {
                    CancelInvoke("RunLerpBlackAlphaTrue");
                    gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (lerpTime < maxDarkness)
            {
                lerpTime += Time.deltaTime * smoothFactor;
            }
            else
            {
                // Clamps to maxDarkness, because the last step can overshoot it.
                lerpTime = maxDarkness;
                if (!tutorial)
                {
                    CancelInvoke("RunLerpBlackAlphaFalse");
                }
            }
        }
        smoothBlack.color = new Color(0, 0, 0, lerpTime);
    }

    void timeLerp(bool slow)
    {
        if (slow)
        {
            if (lerpTime2 > 0.3f)
            {
                lerpTime2 -= Time.deltaTime * smoothFactorTime;
            }
            else
            {
                CancelInvoke("RunLerpBlackAlphaFalse");
                if (!disabled3)
                {
                    tutorials.stopped();
                }
                // Leaves a tiny positive time scale once the slow-down finishes.
                lerpTime2 = .001f;
            }
        }
        else
        {
            if(lerpTime2 < 1)
            {
                lerpTime2 += Time.deltaTime * smoothFactorTime;
            }
            else
            {
                CancelInvoke("RunLerpBlackAlphaTrue");
                lerpTime2 = 1;
            }
        }
        // Applied on every call, so the time scale follows each step.
        Time.timeScale = lerpTime2;
    }
    public void close()
    {
        tutorial = false;
        pC.canMove = false;
        disabled = false;
        disabled2 = false;
        // Deactivating the object stops Update and any pending Invoke loops.
        gameObject.SetActive(false);
    }
}
