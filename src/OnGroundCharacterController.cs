/*
 * Tracks talking: StartTalk sets the flag, and nothing here clears it.
 */
using UnityEngine;

public class OnGroundCharacterController : MonoBehaviour
{
    public bool IsTalking { get; private set; }

    public void StartTalk()
    {
        IsTalking = true;
    }
}
