/*
 * Makes a light flicker while it is on. StartFault stores the lighter and starts a loop that waits
 * 1.5 to 2.5 seconds, picks one of its fire effects at random, and fades that sprite's alpha out
 * and back in over 0.4 seconds each way. The loop checks IsLightActive only between flickers, so a
 * started flicker always finishes.
 */
using System.Collections;
using UnityEngine;

public class LightFault : MonoBehaviour
{
    private LighterBehaviour LightBehaviour;

    public void StartFault(LighterBehaviour lighterBehaviour)
    {
        LightBehaviour = lighterBehaviour;
        StartCoroutine(FaultEnumerator());
    }

    private IEnumerator FaultEnumerator()
    {
        while (LightBehaviour.IsLightActive())
        {
            yield return new WaitForSeconds(Random.Range(1.5f, 2.5f));

            // fireEffect needs at least one entry; the int Range excludes Count, so the index
            // stays in bounds.
            SpriteRenderer render = LightBehaviour.fireEffect[Random.Range(0, LightBehaviour.fireEffect.Count)].GetComponent<SpriteRenderer>();
            float t = 0.0f;
            float time = 0.4f;
            while(t < 1.0f)
            {
                // Uses scaled time, so a timeScale of 0 freezes the fade midway.
                t += Time.deltaTime / time;
                Color color = render.color;
                color.a = Mathf.Lerp(1.0f, 0.0f, t);
                render.color = color;
                yield return null;
            }
            t = 0.0f;
            while (t < 1.0f)
            {
                t += Time.deltaTime / time;
                Color color = render.color;
                color.a = Mathf.Lerp(0.0f, 1.0f, t);
                render.color = color;
                yield return null;
            }
            yield return null;
        }
    }
}
