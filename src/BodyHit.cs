/*
 * Leaves a dust particle at the first contact of each collision that is hard enough. Its size is
 * the relative speed divided by minMag, capped at maxSize. Spawning stops while the scene already
 * holds maxDust objects tagged DustHit.
 */
using UnityEngine;

public class BodyHit : MonoBehaviour
{

    public float limit = 1;

    public GameObject leftbehind;

    public float minMag = 10;

    public float maxSize = 3; //samaksi mitä max default normal sizessä

    public int maxDust = 10;

    void Start()
    {
        // When GSsimple is active, its maxDust replaces the inspector value.
        if(GSsimple.instance.active){
            maxDust = GSsimple.instance.maxDust;
        }
    }

    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        ContactPoint2D contact = col.contacts[0];
        // Example with minMag 10 and limit 1: a speed of 25 gives 2.5 and spawns dust, and a speed
        // of 40 gives 4, which is capped at 3. Speeds of 10 or less spawn nothing.
        float newSize = col.relativeVelocity.magnitude / minMag;

        if (newSize > limit)
        {
            GameObject dust;

            // The cap counts every active object in the scene tagged DustHit, not only dust from
            // this body.
            GameObject[] dustList = GameObject.FindGameObjectsWithTag("DustHit");

            if (dustList.Length < maxDust)
            {
                dust = Instantiate(leftbehind, contact.point, Quaternion.identity) as GameObject;

                if (newSize > maxSize)
                {   
                    newSize = maxSize;
                    dust.GetComponent<ParticleAutoclear>().particle.startSize = newSize;
                }
                else
                {
                    dust.GetComponent<ParticleAutoclear>().particle.startSize = newSize;
                }
            }
        }
    }

}
