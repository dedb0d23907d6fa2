/*
 * An empty MonoBehaviour in the DiggyDog.Gates namespace, with no members.
 */
using UnityEngine;

namespace DiggyDog.Gates
{
    public class GateBehaviour : MonoBehaviour
    {
    }
}
