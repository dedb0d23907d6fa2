using System.Collections.Generic;
using UnityEngine;

public class LighterBehaviour : MonoBehaviour
{
    public List<GameObject> fireEffect;
    public bool lightOn = true;

    public bool IsLightActive()
    {
        return lightOn;
    }

    /// <summary>
    /// A light that starts lit hands itself to the LightFault beside it, which flickers it.
    /// </summary>
    void Start()
    {
        if (IsLightActive())
        {
            GetComponent<LightFault>().StartFault(this);
        }
    }
}
