/*
 * Stores one gravityScale value set on its object.
 */
using UnityEngine;

public class GravityScale : MonoBehaviour
{
    public float gravityScale;
}
