using UnityEngine;

/// <summary>
/// Bounce platformille laitettu script, joka on "Yläluokka" kaikille bounce platformeille
/// </summary>
public class BouncePlatform : MonoBehaviour {

    [Tooltip("Directly modifies speed stat")]
    public float speed = 0.0F;

    [Tooltip("Directly modifies height stat")]
    public float height = 0.0F;

    [Tooltip("Directly modifies rotate stat")]
    public float rotRate = 0.0F;

    [Tooltip("Addforce amount for transform.up")]
    public float bounceUp;
}
