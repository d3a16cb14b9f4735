using UnityEngine;

/// <summary>
/// Empty component; holds no score logic.
/// </summary>
public class CurrentRoundScore : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
