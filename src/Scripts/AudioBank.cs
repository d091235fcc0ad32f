using UnityEngine;

/// <summary>
/// Component referenced by GameManager; Start and Update do nothing here.
/// </summary>
public class AudioBank : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
