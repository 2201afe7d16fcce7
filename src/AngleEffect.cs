/*
 * Shows one judgement label and, when a pump value is given, a two-digit count and a particle
 * burst, then removes itself. A spawner sets maxPump, calls PumpFactor, then calls one effect
 * method. That method either goes through Pump, which fills the digit sprites and starts PumpIt,
 * or sets one of the animation flags. Update watches the animator that matches the set flag and
 * destroys the object once its clip reaches 0.99 normalized time. If no flag is set yet, Update
 * starts Clear, which destroys the object after clearTime if no flag has been set by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AngleEffect : MonoBehaviour
{
    public bool animation;
    public GameObject pump;
    public GameObject over;
    public GameObject perfect;
    public GameObject good;
    public GameObject x;

    public Sprite[] nums = new Sprite[10];
    public SpriteRenderer num1;
    public SpriteRenderer num2;
    public int testing;
    public float delay;
    public float maxPump;
    public float factor;
    public int test1;
    public Animator pumpAnim;
    public Animator overAnim;
    public Animator perfectAnim;
    public Animator goodAnim;

    public bool animation2;
    public bool animation3;
    public bool animation4;

    public bool clear;
    public float clearTime = 0.5f;


    void Start()
    {

    }

    void Update()
    {
        if (animation)
        {
            if (pumpAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
            {
                Destroy(gameObject);
            }
        }

        if (animation2)
        {
            if (overAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
            {
                Destroy(gameObject);
            }
        }

        if (animation3)
        {
            if (perfectAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
            {
                Destroy(gameObject);
            }
        }

        if (animation4)
        {
            if (goodAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
            {
                Destroy(gameObject);
            }
        }

        // Clear sets clear at once, so this starts it at most once. It covers the time before any
        // flag is set, such as while PumpIt is still waiting out its delay.
        if (!animation && !animation2 && !animation3 && !animation4 && !clear)
        {
            StartCoroutine("Clear");
        }
    }

    public void PumpFactor(float _factor)
    {
        factor = _factor;
    }

    /// <summary>
    /// With a factor of zero or less there is nothing to show, so the object is destroyed straight
    /// away.
    /// </summary>
    public void PumpEffect()
    {
        if (factor > 0)
        {
            Pump(factor);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// With a positive factor the pump path takes over and animation4 is never set. The object's
    /// lifetime then follows pumpAnim, not goodAnim; the same holds for PerfectEffect and
    /// OverEffect.
    /// </summary>
    public void GoodEffect()
    {
        good.SetActive(true);
        if (factor > 0)
        {
            Pump(factor);
        }
        else
        {
            animation4 = true;
        }
    }

    public void PerfectEffect()
    {
        perfect.SetActive(true);
        if (factor > 0)
        {
            Pump(factor);
        }
        else
        {
            animation3 = true;
        }
    }

    public void OverEffect()
    {
        over.SetActive(true);
        if (factor > 0)
        {
            Pump(factor);
        }
        else
        {
            animation2 = true;
        }
    }

    /// <summary>
    /// Worked example with maxPump 20 and factor 0.65: pumpTemp is 13, pumpTemp2 is 1 and pumpTemp3
    /// is 3, so the digits read 1 and 3. A factor of 0.3 gives 6, a single digit. Results of 0 or 1
    /// hide the digits and the x. Values from 2 to 99 keep both indices inside the ten nums
    /// sprites.
    /// </summary>
    void Pump(float _factor)
    {
        int pumpTemp = (int)(maxPump * _factor);

        int pumpTemp2 = pumpTemp / 10;

        test1 = pumpTemp;


        if (pumpTemp > 1)
        {
            x.SetActive(true);

            if (pumpTemp2 > 0)
            {
                int pumpTemp3 = pumpTemp - (pumpTemp2 * 10);

                num1.sprite = nums[pumpTemp2];
                num2.sprite = nums[pumpTemp3];
            }
            else
            {
                num1.sprite = nums[pumpTemp];
                num2.sprite = null;
            }


        }
        else
        {
            num1.sprite = null;
            num2.sprite = null;
            x.SetActive(false);
        }

        // pumpAnim is given the same controller as goodAnim before the burst is shown.
        pumpAnim.runtimeAnimatorController = goodAnim.runtimeAnimatorController;

        StartCoroutine("PumpIt");


    }

    IEnumerator PumpIt()
    {
        // test1 is an int but maxPump is a float, so this is float division. With test1 13 and
        // maxPump 20 the scale is 1.65. It is computed before the wait.
        float effectScale = 1 + (test1 / maxPump);
        yield return new WaitForSeconds(delay);

        pump.SetActive(true);
        pump.GetComponent<ParticleSystem>().startSize = effectScale;

        // Only now does Update start checking pumpAnim for the end of its clip.
        animation = true;
    }

    IEnumerator Clear()
    {
        clear = true;
        yield return new WaitForSeconds(clearTime);
        if (!animation && !animation2 && !animation3 && !animation4)
        Destroy(gameObject);
    }
}
