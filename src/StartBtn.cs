/*
 * On click, loads MainGame additively, then unloads Menu once the load finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class StartBtn : MonoBehaviour
{
	private AsyncOperation mSceneLoadAO;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnClick ()
	{
		StartCoroutine(LoadMainGame());
	}
	
	private IEnumerator LoadMainGame()
	{
		// Clears cached lookups before the scene change, so later finds are not served from Menu
		// objects.
		CECacaheFind.instance.Clear();
		mSceneLoadAO = SceneManager.LoadSceneAsync("MainGame", LoadSceneMode.Additive);
		yield return mSceneLoadAO;
		// Runs only after the load completes, so both scenes exist briefly.
		SceneManager.UnloadScene("Menu");
	}
}
