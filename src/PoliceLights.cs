using UnityEngine;

/// <summary>
/// Flashes the police car's lights in turn while activeLight is set; with it cleared they are all
/// off. UIManager switches it with the siren, the pause menu and the exit panel.
/// </summary>
public class PoliceLights : MonoBehaviour
{
	public static PoliceLights instance;
	public Light[] lights;
	public float flashTime = 0.25f;
	[HideInInspector]
	public bool activeLight = true;
	float timer;
	int current;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		timer += Time.deltaTime;
		if (timer >= flashTime)
		{
			timer = 0;
			current = (current + 1) % lights.Length;
		}
		for (int i = 0; i < lights.Length; i++)
		{
			lights[i].enabled = activeLight && i == current;
		}
	}
}
