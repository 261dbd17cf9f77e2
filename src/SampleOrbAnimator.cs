/*
 * Enables this object's OrbColor components one at a time, moving to the next every Delay seconds
 * and wrapping around.
 */
using UnityEngine;

public class SampleOrbAnimator : MonoBehaviour
{

	private OrbColor[] orbColors;

	private int currentIndex = -1;
	private float startTime;
	public float Delay = 5f;

	private void Awake()
	{
		orbColors = GetComponents<OrbColor>();
		// Starting at the last index makes the first switch enable index 0.
		currentIndex = orbColors.Length - 1;
	}

	// Update is called once per frame
	void Update()
	{
		if (Time.time > startTime + Delay)
		{
			startTime = Time.time;
			orbColors[currentIndex].enabled = false;
			currentIndex++;
			currentIndex %= orbColors.Length;
			orbColors[currentIndex].enabled = true;
		}
	}
}
