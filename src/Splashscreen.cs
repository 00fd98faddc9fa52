using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Splashscreen : MonoBehaviour {

	/// <summary>
	/// Whole seconds only.
	/// </summary>
	public int delayTime;	//time in seconds
	public string nextLevel;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(loadNextScene());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator loadNextScene()
	{
		yield return new WaitForSeconds(delayTime);
		
		// An empty nextLevel leaves this scene running.
		if(!nextLevel.Equals(string.Empty))
		{
			Application.LoadLevel(nextLevel);
		}
	}
}
