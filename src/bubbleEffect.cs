using UnityEngine;

/// <summary>
/// Pulses the object's scale around the scale it started with, while enabled.
/// </summary>
public class bubbleEffect : MonoBehaviour
{
	public float speed = 5f;
	public float size = 0.1f;
	Vector3 startScale;

	void Awake()
	{
		startScale = transform.localScale;
	}

	void Update()
	{
		transform.localScale = startScale * (1 + Mathf.Sin(Time.time * speed) * size);
	}
}
