/*
 * Keeps the head and body Animators' bool parameters in step with matching public flags, and plays
 * a death sequence. Head and Body clear the other states and set one, reached through the public
 * headAnim and bodyAnim overloads. The timed headAnim lets Update revert the head to normal when
 * headTimer runs out. Death shows a hurt face and starts an effect on playerEff. After deathTimer
 * seconds it re-enables deadEnd and pushes nearby rigidbodies away with a linear falloff.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimations : MonoBehaviour {

    public Animator headAnimation;
    public Animator bodyAnimation;
    public GameObject deadEnd;
    /// <summary>
    /// normalHead also serves as the "no pending revert" flag: headAnim(anim) sets it true, and the
    /// timed overload sets it false.
    /// </summary>
    public bool normalHead, surprised, glad, focused, mad, annoyed, hurt;
    public bool normalBody, longJump, lean;
    public bool idle;
    public float headTimer, bodyTimer;

    public float deathTimer, deathForce, deathRadius;

    public AngleIndicator playerEff;

	// Use this for initialization
	void Start () 
	{
        normalHead = true;
        normalBody = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Once the timer is at or below zero, Head("normal") sets normalHead true, so the revert
        // happens once. headAnim("mad", 1.5f) returns the face to normal about 1.5 seconds later.
        if (headTimer > 0)
        {
            headTimer -= Time.deltaTime;
        }
        else
        {
            if(!normalHead)
                Head("normal");
        }
    }

    void Head(string _anim)
    {
        // Only this branch sets normalHead; the others leave it as the caller set it. The
        // "focussed" string drives the focused flag.
        if(_anim == "normal")
        {
            normalHead = true;
            surprised = false;
            glad = false;
            focused = false;
            mad = false;
            annoyed = false;
            hurt = false;
        }
        else if( _anim == "surprised")
        {
            surprised = true;
            glad = false;
            focused = false;
            mad = false;
            annoyed = false;
            hurt = false;
        }
        else if (_anim == "glad")
        {
            surprised = false;
            glad = true;
            focused = false;
            mad = false;
            annoyed = false;
            hurt = false;
        }
        else if (_anim == "focussed")
        {
            surprised = false;
            glad = false;
            focused = true;
            mad = false;
            annoyed = false;
            hurt = false;
        }
        else if (_anim == "mad")
        {
            surprised = false;
            glad = false;
            focused = false;
            mad = true;
            annoyed = false;
            hurt = false;
        }
        else if (_anim == "annoyed")
        {
            surprised = false;
            glad = false;
            focused = false;
            mad = false;
            annoyed = true;
            hurt = false;
        }
        else if (_anim == "hurt")
        {
            surprised = false;
            glad = false;
            focused = false;
            mad = false;
            annoyed = false;
            hurt = true;
        }

        // Clearing all seven parameters before setting _anim leaves exactly one true when _anim is
        // one of these names.
        headAnimation.SetBool("normal", false);
        headAnimation.SetBool("surprised", false);
        headAnimation.SetBool("glad", false);
        headAnimation.SetBool("focussed", false);
        headAnimation.SetBool("mad", false);
        headAnimation.SetBool("annoyed", false);
        headAnimation.SetBool("hurt", false);

        headAnimation.SetBool(_anim, true);
    }

    void Body(string _anim)
    {
        // "jump" maps to the longJump parameter and "fall" to lean; any other string changes
        // nothing.
        if (_anim == "normal")
        {
            normalBody = true;
            longJump = false;
            lean = false;
            bodyAnimation.SetBool("normal", true);
            bodyAnimation.SetBool("longJump", false);
            bodyAnimation.SetBool("lean", false);
        }
        else if( _anim == "jump")
        {
            normalBody = false;
            longJump = true;
            lean = false;
            bodyAnimation.SetBool("normal", false);
            bodyAnimation.SetBool("longJump", true);
            bodyAnimation.SetBool("lean", false);
        }
        else if (_anim == "fall")
        {
            normalBody = false;
            longJump = false;
            lean = true;
            bodyAnimation.SetBool("normal", false);
            bodyAnimation.SetBool("longJump", false);
            bodyAnimation.SetBool("lean", true);
        }
    }

    public void headAnim(string _anim)
    {
        normalHead = true;
        Head(_anim);
    }
    public void headAnim(string _anim, float _timer)
    {
        // Cleared before Head so Update's countdown will later revert the face.
        normalHead = false;
        Head(_anim);
        headTimer = _timer;
    }

    public void bodyAnim(string _anim)
    {
        Body(_anim);
    }

    public void bodyAnim(string _anim, float _timer)
    {
        Body(_anim);
        bodyTimer = _timer;
    }

    public void Death()
    {
        playerEff.StartCoroutine("OverEff");
        // Set true so Update never reverts the hurt face.
        normalHead = true;
        Head("hurt");
        StartCoroutine("DeathTimer");
    }

    float random()
    {
        return Random.Range(1, 100);
    }

    IEnumerator DeathTimer()
    {
        // deadEnd stays hidden during the delay and reappears just before the push.
        deadEnd.SetActive(false);
        yield return new WaitForSeconds(deathTimer);
        deadEnd.SetActive(true);

        Vector2 explosionPos = deadEnd.transform.position;
        // Collects every collider within deathRadius of deadEnd; colliders without a Rigidbody2D
        // are skipped below.
        Collider2D[] colliders2D = Physics2D.OverlapCircleAll(explosionPos, deathRadius);
        foreach (Collider2D hit in colliders2D)
        {
            Rigidbody2D rb = hit.GetComponent<Rigidbody2D>();

            if (rb != null)
                AddExplosionForce(rb, deathForce, explosionPos, deathRadius);
        }
    }

    public void AddExplosionForce(Rigidbody2D body, float expForce, Vector3 expPosition, float expRadius)
    {
        var dir = (body.transform.position - expPosition);
        // Force falls off linearly with distance. With radius 4 and distance 1, calc is 0.75, so a
        // force of 100 becomes 75; anything at or beyond the radius gets 0.
        float calc = 1 - (dir.magnitude / expRadius);
        if (calc <= 0)
        {
            calc = 0;
        }

        // dir is a Vector3, so a z difference counts toward its length, but the conversion to
        // Vector2 drops z from the force. A body exactly at the centre gets a zero direction and
        // no push.
        body.AddForce(dir.normalized * expForce * calc);
    }
}
