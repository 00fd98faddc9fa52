/*
 * Shows one prayer screen. On start it matches pilihDoa against pilihanDoa, fills the title, text
 * and illustration sprites from the doaManager entry at the same position, stores that position in
 * index and starts the narration. Each frame a pointer raycast looks for a release over
 * "mode-button", which swaps between Arabic and translation text, or over "sound", which plays the
 * clip for the current mode.
 */
using UnityEngine;
using System.Collections;

public class DetailDoa : MonoBehaviour {
	public static string pilihDoa = null;
	public Sprite spriteButtonDoa;
	public Sprite spriteButtonTerjemahan;
	
	//Sound
	public AudioClip buttonClick;

	/// <summary>
	/// Holds the assets for one prayer; doaManager must list these in the same order as pilihanDoa,
	/// because both are read with the same position.
	/// </summary>
	[System.Serializable]
	public class DoaManager{
		public Sprite title;
		public Sprite illustrasi;
		public Sprite illustrasiCewek;
		public Sprite doaArab;
		public Sprite doaTerjemahan;
		public AudioClip soundDoa;
		public AudioClip soundNarasi;
		public AudioClip soundTerjemah;
	}
	
	/// <summary>
	/// The position of each name is the shared key: navigasifromchar turns a button named "doa N"
	/// into element N-1.
	/// </summary>
	public static string[] pilihanDoa = new string[10]{"bercermin", "bangun tidur", "keluar kamar mandi", "keluar rumah", "masuk kamar mandi", "sebelum belajar","bepergian", "sebelum makan", "sebelum tidur","sesudah makan"};
	
	private enum Mode{ARAB, INDO};
	private Mode mode;
	
	public DoaManager[] doaManager;
	
	/// <summary>
	/// Static, so if no name matches in Start the position from the previous visit stays in use.
	/// </summary>
	public static int index;
	
	// Use this for initialization
	void Start () {
		audio.volume = VolumeSetting.volume;
		mode = Mode.ARAB;

		for (int i=0; i<pilihanDoa.Length; i++)
		{
			if(pilihDoa.Equals(pilihanDoa[i]))
			{
				GameObject.Find("title").GetComponent<SpriteRenderer>().sprite = doaManager[i].title;
				GameObject.Find("doa").GetComponent<SpriteRenderer>().sprite = doaManager[i].doaArab;
				
				// If neither character is selected, the illustration sprite is left as it is in
				// the scene.
				if(CharacterManager.selectedCharacter == CharacterManager.eCharacter.COWOK)
				{
					GameObject.Find("illustrasi").GetComponent<SpriteRenderer>().sprite = doaManager[i].illustrasi;
				}
				else if(CharacterManager.selectedCharacter == CharacterManager.eCharacter.CEWEK)
				{
					GameObject.Find("illustrasi").GetComponent<SpriteRenderer>().sprite = doaManager[i].illustrasiCewek;
				}
				
				index = i;
			}
		}

		StartCoroutine(PlayNarasi());
	}
	
	// Update is called once per frame
	void Update () {
		// With a zero direction the ray only reports a collider lying under the pointer point
		// itself.
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		if(hit.collider != null && hit.collider.gameObject.name == "mode-button")
		{
			if(Input.GetMouseButtonUp(0) || Input.touchCount > 0 && Input.GetTouch(0).phase ==TouchPhase.Ended)
			{
				audio.clip = buttonClick;
				audio.Play();

				StartCoroutine(Animate(hit.collider.gameObject.transform, 0.1f, 0.15f));

				// The button shows the opposite mode, so in Arabic mode it switches to the
				// translation and shows spriteButtonDoa to go back.
				if(mode == Mode.ARAB)
				{
					GameObject.Find("mode-button").GetComponent<SpriteRenderer>().sprite = spriteButtonDoa;
					GameObject.Find("doa").GetComponent<SpriteRenderer>().sprite = doaManager[index].doaTerjemahan;
					mode = Mode.INDO;
				}
				else
				{
					GameObject.Find("mode-button").GetComponent<SpriteRenderer>().sprite = spriteButtonTerjemahan;
					GameObject.Find("doa").GetComponent<SpriteRenderer>().sprite = doaManager[index].doaArab;
					mode = Mode.ARAB;
				}
			}
		}
		else if(hit.collider != null && hit.collider.gameObject.name == "sound")
		{
			if(Input.GetMouseButtonUp(0) || Input.touchCount > 0 && Input.GetTouch(0).phase ==TouchPhase.Ended)
			{
				if(mode == Mode.ARAB)
				{
					audio.clip = doaManager[index].soundDoa;
				}
				else
				{
					audio.clip = doaManager[index].soundTerjemah;
				}

				audio.Play();

				StartCoroutine(Animate(hit.collider.gameObject.transform, 0.1f, 0.15f));
			}
		}
	}

	/// <summary>
	/// Pulses the button: scale rises by up to scaleFactor and falls back over time seconds, e.g.
	/// 0.1 and 0.15 give 1.1 times the size near 0.075 seconds.
	/// </summary>
	IEnumerator Animate(Transform button, float scaleFactor, float time)
	{
		Vector3 originalScale = button.localScale;
		
		float rate = 1.0f/time;
		float t = 0.0f;
		float d = 0;
		
		while(t<1.0f)
		{
			t += Time.deltaTime*rate;
			
			button.localScale = originalScale + originalScale*scaleFactor*Mathf.Sin(d*Mathf.Deg2Rad);
			
			// The angle is set after the scale, so each frame draws the angle of the frame before.
			d = 180.0f*t;
			
			yield return new WaitForEndOfFrame();
		}
		
		// Restores the exact starting scale, since the last step rarely lands on 180 degrees.
		button.localScale = originalScale;
	}

	IEnumerator PlayNarasi()
	{
		audio.clip = doaManager[index].soundNarasi;
		audio.Play();

		yield return new WaitForSeconds(audio.clip.length);

		// Only if no button changed the clip during narration is the prayer clip loaded, without
		// playing it, for the next Play.
		if(audio.clip == doaManager[index].soundNarasi)
			audio.clip = doaManager[index].soundDoa;
	}
}
