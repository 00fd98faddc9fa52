/*
 * Handles clicks on menu buttons by the clicked object's own name. It sets the shared choices read
 * by later screens, the prayer in DetailDoa.pilihDoa or the character, then loads a scene, mostly
 * after a short pulse animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class navigasifromchar : MonoBehaviour {
	private List<Transform> animations;
	
	/// <summary>
	/// Set per button object and used only by the "back" case.
	/// </summary>
	public string backSceneName;
	
	void OnMouseOver()
	{
		// OnMouseOver runs every frame while the pointer is over the collider, so this check acts
		// only on the frame the button goes down.
		if(Input.GetMouseButtonDown(0))
		{
			if(name.StartsWith("doa "))
				DetailDoa.pilihDoa = DetailDoa.pilihanDoa[int.Parse(name.Substring(4)) - 1];
			switch (name) {
			case "laki":
				CharacterManager.selectedCharacter = CharacterManager.eCharacter.COWOK;
				StartCoroutine(Animate(transform,0.1f, 0.15f,"content 1"));
				break;
			case "perempuan":
				CharacterManager.selectedCharacter = CharacterManager.eCharacter.CEWEK;
				StartCoroutine(Animate(transform,0.1f, 0.15f,"content 1"));
				break;
			case "doa 1":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "doa 1"));
				break;
			case "doa 2":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "doa 2"));
				break;
			case "doa 3":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "doa 3"));
				break;
			case "doa 4":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "doa 4"));
				break;
			case "doa 5":
				StartCoroutine(Animate(transform, 0.1f,0.15f, "doa 5"));
				break;
			case "doa 6":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "doa 6"));
				break;
			// From "doa 7" to "doa 10" the scene loads at once, with no pulse.
			case "doa 7":
				Application.LoadLevel("doa 7");
				break;
			case "doa 8":
				Application.LoadLevel("doa 8");
				break;
			case "doa 9":
				Application.LoadLevel("doa 9");
				break;
			case "doa 10":
				Application.LoadLevel("doa 10");
				break;
			case "right":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "content 2"));
				break;
			case "left":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "content 1"));
				break;
			case "back":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, backSceneName));
				break;
			case "home":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "Main"));
				break;
			case "setting":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "Setting"));
				break;
			case "exit":
				Application.Quit();
				break;
			case "play":
				StartCoroutine(Animate(transform, 0.1f, 0.15f, "karakter"));
				break;
			}
		}
	}

	/// <summary>
	/// Same pulse as in DetailDoa; the scene loads only once the pulse is over and the scale is
	/// restored.
	/// </summary>
	IEnumerator Animate(Transform button, float scaleFactor, float time, string levelname)
	{
		Vector3 originalScale = button.localScale;
		
		float rate = 1.0f/time;
		float t = 0.0f;
		float d = 0;
		
		while(t<1.0f)
		{
			t += Time.deltaTime*rate;
			
			button.localScale = originalScale + originalScale*scaleFactor*Mathf.Sin(d*Mathf.Deg2Rad);
			
			d = 180.0f*t;
			
			yield return new WaitForEndOfFrame();
		}
		
		button.localScale = originalScale;

		Application.LoadLevel(levelname);
	}
}
