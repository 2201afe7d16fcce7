/*
 * Grades each landing by its angle difference and drives the feedback for it. Flash is the main
 * entry. It takes a pump factor from physics.Pump2, chooses a band from the thresholds copied in
 * Start, and spawns an AngleEffect clone for that band. It also sets the head animation, the
 * stunned particles, the button animator and overGlow. Update and PowerJump both write the glow
 * sprites, and overGlow decides whose colour wins. Coroutines time the pump, puff and over
 * particles and a short time slowdown after a hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AngleIndicator : MonoBehaviour
{
    public GameObject angleEffect;
    public Vector2 anglePosition;
    public float effectLower;
    public GameObject dustEffect;
    public GameObject hitEffect;
    public GameObject pumpEffect;
    public GameObject overEffect;
    public ParticleSystem stunned;
    public GameObject puffEffect;
    public GameObject[] glow;

    public Color jumpColor;
    public Color overColor;

    public Color defaultColor;

    public float minFactor;

    public float pumpEffectTime;
    public float overEffectTime;
    /// <summary>
    /// Counts PumpEff runs still in progress, so that overlapping flashes hide the pump effect only
    /// when the last one ends.
    /// </summary>
    public int pumpOn;
    public float puffTime;

    public bool overGlow;
    bool overGlowShown;

    public float hitDelay;
    public float hitFreeze;
    public float slowTime;

    public Color red;
    public Color orange;
    public Color yellow;
    public Color green;
    public Color normal;
    public Color blank;
    public Color pump;

    /// <summary>
    /// Private copies of the inspector thresholds, taken in Start. Flash compares against these and
    /// expects red &lt; orange &lt; yellow &lt; green.
    /// </summary>
    float redValue;
    float orangeValue;
    float yellowValue;
    float greenValue;
    float flashTime;

    public PhysicsTEST physics;
    public PlayerAnimations PlayerAnim;


    public float redValueE;
    public float orangeValueE;
    public float yellowValueE;
    public float greenValueE;
    public float flashTimeE;

    public float faceAnim;
    public float stunnedAnim;

    public float factor;
    public float factor2;

    public int maxPump;

    public int perfectValue;
    public string perfectSound;

    public string buttonName;
    public Animator buttonAnim;

    void Start()
    {
        // The int overload of Random.Range excludes its maximum, so the sound rotation starts at
        // 0, 1 or 2.
        perfectValue = Random.Range(0, 3);

        redValue = redValueE;
        orangeValue = orangeValueE;
        yellowValue = yellowValueE;
        greenValue = greenValueE;
        flashTime = flashTimeE;

        pumpEffect.SetActive(false);

        dustEffect.SetActive(false);

        hitEffect.SetActive(false);

        overEffect.SetActive(false);

        stunned.enableEmission = false;

        puffEffect.SetActive(false);

        // If the button object is absent, buttonAnim stays null and Update keeps looking for it
        // each frame.
        if (GameObject.Find(buttonName) != null)
        {
            buttonAnim = GameObject.Find(buttonName).GetComponent<Animator>();
        }
        // Glow objects are collected once, so objects tagged Glow later are not included.
        glow = GameObject.FindGameObjectsWithTag("Glow");
    }

    void Update()
    {
        if (GameObject.Find(buttonName) != null)
        {
            if (buttonAnim ==  null)
            {
                buttonAnim = GameObject.Find(buttonName).GetComponent<Animator>();
            }
        }

        // While overGlow is set, and once more when it clears, this overrides the colour and
        // visibility PowerJump sets, so overGlow wins; at other times the jump glow stays.
        if (overGlow || overGlowShown)
        {
            for (int i = 0;i < glow.Length; i++)
            {
                glow[i].GetComponent<SpriteRenderer>().enabled = overGlow;
                glow[i].GetComponent<SpriteRenderer>().color = overColor;
            }
            overGlowShown = overGlow;
        }

       
    }

    public void Puff()
    {
        StartCoroutine("PuffEff");
    }

    /// <summary>
    /// overGlow takes priority: while it is set, the glow stays on in overColor whatever _on asks
    /// for.
    /// </summary>
    public void PowerJump(bool _on)
    {
        if (overGlow)
        {
            for (int i = 0; i < glow.Length; i++)
            {
                glow[i].GetComponent<SpriteRenderer>().enabled = overGlow;
                glow[i].GetComponent<SpriteRenderer>().color = overColor;
            }
        }
        else
        {
            for (int i = 0; i < glow.Length; i++)
            {
                glow[i].GetComponent<SpriteRenderer>().enabled = _on;
                glow[i].GetComponent<SpriteRenderer>().color = jumpColor;
            }
        }
    }


    public void PumpFactor(float _factor)
    {
        factor2 = _factor;
    }

    /// <summary>
    /// Example thresholds 5, 15, 30 and 45: a difference of 3 gives the over result, 10 gives
    /// perfect, 20 and 40 give good, and 50 gives the plain pump. The shift by effectLower is
    /// applied to the stored field, so it adds up over calls unless anglePosition is reassigned.
    /// </summary>
    public void Flash(float AngleDiff)
    {
        anglePosition = anglePosition - new Vector2(0, effectLower);
        dustEffect.SetActive(false);
        // Turning the dust off and on again restarts it even when it is already active.
        dustEffect.SetActive(true);

        // A positive factor also starts PumpEff after the band is handled.
        factor = physics.Pump2();

        if (AngleDiff <= redValue)
        {
            GameObject redEffect = Instantiate(angleEffect, anglePosition, Quaternion.identity) as GameObject;
            redEffect.GetComponent<AngleEffect>().maxPump = maxPump;
            redEffect.GetComponent<AngleEffect>().PumpFactor(factor);
            redEffect.GetComponent<AngleEffect>().OverEffect();

            PlayerAnim.headAnim("annoyed");
            stunned.enableEmission = true;

            // The over result pops the button out and sets overGlow; every other band clears both.
            buttonAnim.SetBool("out", true);
            buttonAnim.Play("Pop out");
            overGlow = true;
        }
        else
        {
            flashTime = flashTimeE;
        }

        if (AngleDiff > redValue && AngleDiff <= orangeValue)
        {
            GameObject orangeEffect = Instantiate(angleEffect, anglePosition, Quaternion.identity) as GameObject;
            orangeEffect.GetComponent<AngleEffect>().maxPump = maxPump;
            orangeEffect.GetComponent<AngleEffect>().PumpFactor(factor);
            orangeEffect.GetComponent<AngleEffect>().PerfectEffect();

            PlayPerfectSound();
            PlayerAnim.headAnim("mad");

            overGlow = false;
            buttonAnim.SetBool("out", false);
            stunned.enableEmission = false;

            if (overEffect.activeSelf)
            {
                StartCoroutine("OverEff");
            }
        }

        if (AngleDiff > orangeValue && AngleDiff <= yellowValue)
        {
            GameObject yellowEffect = Instantiate(angleEffect, anglePosition, Quaternion.identity) as GameObject;
            yellowEffect.GetComponent<AngleEffect>().maxPump = maxPump;
            yellowEffect.GetComponent<AngleEffect>().PumpFactor(factor);
            yellowEffect.GetComponent<AngleEffect>().GoodEffect();

            PlayerAnim.headAnim("glad");

            overGlow = false;
            buttonAnim.SetBool("out", false);
            stunned.enableEmission = false;

            if (overEffect.activeSelf)
            {
                StartCoroutine("OverEff");
            }
        }

        if (AngleDiff > yellowValue && AngleDiff <= greenValue)
        {
            GameObject greenEffect = Instantiate(angleEffect, anglePosition, Quaternion.identity) as GameObject;
            greenEffect.GetComponent<AngleEffect>().maxPump = maxPump;
            greenEffect.GetComponent<AngleEffect>().PumpFactor(factor);
            greenEffect.GetComponent<AngleEffect>().GoodEffect();

            PlayerAnim.headAnim("glad");

            overGlow = false;
            buttonAnim.SetBool("out", false);
            stunned.enableEmission = false;

            if (overEffect.activeSelf)
            {
                StartCoroutine("OverEff");
            }
        }

        if (AngleDiff > greenValue)
        {
            GameObject pogoEffect = Instantiate(angleEffect, anglePosition, Quaternion.identity) as GameObject;
            pogoEffect.GetComponent<AngleEffect>().maxPump = maxPump;
            pogoEffect.GetComponent<AngleEffect>().PumpFactor(factor);
            pogoEffect.GetComponent<AngleEffect>().PumpEffect();


            PlayerAnim.headAnim("focussed");

            overGlow = false;
            buttonAnim.SetBool("out", false);
            stunned.enableEmission = false;

            if (overEffect.activeSelf)
            {
                StartCoroutine("OverEff");
            }
        }

        if (factor > 0)
        {
            StartCoroutine("PumpEff");
        }
    }

    /// <summary>
    /// Plays the sound for the current index, then advances it 0 → 1 → 2 → 0.
    /// </summary>
    void PlayPerfectSound()
    {
        switch (perfectValue)
        {
            case 0:
                perfectSound = "PerfectSoundNew_1.1";
                break;
            case 1:
                perfectSound = "PerfectSoundNew_2.2";
                break;
            case 2:
                perfectSound = "PerfectSoundNew_3.1";
                break;

        }

        SoundManager.PlaySFX(perfectSound);

        if (perfectValue != 2)
        {
            perfectValue++;
        }
        else
        {
            perfectValue = 0;
        }


    }

    public void Hit(Vector2 col)
    {
        // Spawns a hit effect at the contact point and briefly slows time. The source is kept
        // inactive since Start, so the copy is switched on.
        (Instantiate(hitEffect, col, Quaternion.identity) as GameObject).SetActive(true);
        // See HitFreeze for the timing of the slowdown.
        StartCoroutine("HitFreeze");

    }
    

    IEnumerator PuffEff()
    {
        

            puffEffect.SetActive(true);
        yield return new WaitForSeconds(puffTime);
            puffEffect.SetActive(false);
        
    }

    /// <summary>
    /// GetComponentInChildren also checks the object itself, so defEmission is the root system's
    /// rate when the root has one. Both rates are zeroed so that existing particles fade out. They
    /// are restored only after the object is deactivated, so it emits normally when it is next
    /// shown.
    /// </summary>
    IEnumerator OverEff()
    {
        float defEmission = overEffect.GetComponentInChildren<ParticleSystem>().emissionRate;
        overEffect.GetComponent<ParticleSystem>().emissionRate = 0;
        overEffect.GetComponentInChildren<ParticleSystem>().emissionRate = 0;
        yield return new WaitForSeconds(overEffectTime);

        overEffect.SetActive(false);
        overEffect.GetComponentInChildren<ParticleSystem>().emissionRate = defEmission;
        overEffect.GetComponent<ParticleSystem>().emissionRate = defEmission;

        
    }

    /// <summary>
    /// Example of two flashes in a row: pumpOn goes 1 → 2. When the first run ends it drops to 1
    /// and the effect stays visible; when the second ends it reaches 0 and the effect is hidden.
    /// Particle size follows the latest factor.
    /// </summary>
    IEnumerator PumpEff()
    {
        pumpOn += 1;
        pumpEffect.SetActive(true);
        pumpEffect.GetComponent<ParticleSystem>().startSize = factor;
        pumpEffect.GetComponentInChildren<ParticleSystem>().startSize = factor;


        yield return new WaitForSeconds(pumpEffectTime);
        pumpOn -= 1;

        if (pumpOn <= 0)
        {
            pumpEffect.SetActive(false);
            pumpOn = 0;
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the slow phase lasts hitFreeze / slowTime real seconds;
    /// 0.1 at slowTime 0.2 is 0.5 s. Afterwards the scale is set to 1, whatever it was before.
    /// </summary>
    IEnumerator HitFreeze()
    {
        yield return new WaitForSeconds(hitDelay);
        Time.timeScale = slowTime;
        yield return new WaitForSeconds(hitFreeze);
        Time.timeScale = 1;
    }

    IEnumerator colorFlash(Color color)
    {
        yield return new WaitForSeconds(flashTime);
    }
}
