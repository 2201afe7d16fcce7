/*
 * Stores a single flag, facingLeft, set on its object.
 */
using UnityEngine;

public class FacingTrigger : MonoBehaviour
{
    public bool facingLeft;
}
