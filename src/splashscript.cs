/*
 * Runs a timed splash: shows inn, hides it after 1 second, shows outt 1.5 seconds later, then
 * loads "main" after 0.9 more seconds, 3.4 seconds in all.
 */
using UnityEngine;
using System.Collections;

public class splashscript : MonoBehaviour {
	
	public GameObject inn;
	public GameObject outt;
	
	// Use this for initialization
	void Start () {
		inn.SetActive (true);
		StartCoroutine (Animate());


	
	}
	  
	IEnumerator Animate() { 

		yield return new WaitForSeconds (1);
		inn.SetActive(false);
		yield return new WaitForSeconds (1.5f);
		outt.SetActive(true);
		yield return new WaitForSeconds (0.9f);
		Application.LoadLevel("main");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
