using UnityEngine;




public class chapter2endsoundstop : MonoBehaviour {

	public AudioSource endsound;//this stops the wave form ending sound loop which is attached to this script after wave replay and will stop as soon as the jump is jicked by the ending flash
	void Start () {
	
	}
	/// <summary>
	/// Polled every frame. Once end is 1 the looping end sound is disabled and nothing here turns
	/// it back on.
	/// </summary>
	void Update () {
		
		if(chapter2checkscript.end == 1)endsound.enabled = false;
		
	}
}
