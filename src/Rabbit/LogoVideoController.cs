/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace Rabbit
{
    public class LogoVideoController : MonoBehaviour
    {
    }
}
