/*
 * Adds nothing to AbstractLocationData; it serves as a plain concrete location type.
 */
using UnityEngine;

public class LocationData : AbstractLocationData
{


}
