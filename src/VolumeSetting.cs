using UnityEngine;

public class VolumeSetting : MonoBehaviour {
	
	public GameObject volumeSlider;
	
	/// <summary>
	/// Static, so the value carries across scenes. DetailDoa reads it only in its Start.
	/// </summary>
	public static float volume = 0.75f;
	
	// Use this for initialization
	void Start () {
		// Shows the stored value, so the slider opens where it was left.
		volumeSlider.GetComponent<UnityEngine.UI.Slider>().value = volume;
	}
	
	// Update is called once per frame
	void Update () {
		volume = volumeSlider.GetComponent<UnityEngine.UI.Slider>().value;
	}
}
