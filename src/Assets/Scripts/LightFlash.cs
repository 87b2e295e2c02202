/*
 * Cycles a Light through the colours array from a random starting index, changing colour every
 * delay seconds.
 */
using UnityEngine;
using System.Collections;

public class LightFlash : MonoBehaviour {
    public Color[] colours;
    private float currentColour;
    private Light lt;
    public float delay = 0.4f;

    public void Awake()
    {
        // The start is a float, so the int cast truncates it: with three colours, 1.7 shows index
        // 1, then 2.7 shows 2, then 3.7 wraps to exactly 0.
        currentColour = Random.Range(0f, colours.Length);
        lt = GetComponent<Light>();
        StartCoroutine(Flash(delay));
    }

    IEnumerator Flash(float FlashDelay)
    {
        while (true)
        {
            lt.color = colours[(int)currentColour];
            currentColour++;

            if (currentColour >= colours.Length)
                currentColour = 0;

            yield return new WaitForSeconds(delay);
        }
			
	}
}
