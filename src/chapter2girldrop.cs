/*
 * Once focus object drops below height zero, shows the girl; if on screen and the player is within
 * 20 units, she falls under gravity with animation, destroyed 500 frames later.
 */
using UnityEngine;




public class chapter2girldrop : MonoBehaviour {

	public ParticleSystem particul;
	public int AT;
	public int drop;
	public int Aoff;
	public Transform player;
	public float distance;
	
	public Transform focusobject;
	
	public GameObject girlgeo;
	public Animator fallani;
	
	
	void OnBecameVisible() {enabled = true;Aoff = 0;}
	void OnBecameInvisible() {Aoff = 1;}
	void Start () {
		Aoff = 1;
	}
	void Update () {
	
	
	
	if(focusobject.position.y >= 0){this.enabled=false;}//below sea level detatch the script
	if(focusobject.position.y < 0)
	{
	girlgeo.gameObject.SetActive(true);
	
	if(drop == 0){
	// Off screen before dropping, it disables itself and hides the model; OnBecameVisible
	// re-enables it.
	if(Aoff == 1){this.enabled=false;girlgeo.gameObject.SetActive(false);}else{
	distance = Vector3.Distance(player.transform.position,this.transform.position);
	if(!(distance >= 20)){
	gameObject.AddComponent("Rigidbody");rigidbody.mass = 5;rigidbody.angularDrag = 1.3f;rigidbody.useGravity = true;drop = 1;fallani.SetInteger("Fall", 1);chapter2soundcycle.shock = 2;}
	}
	}
	else
	{
	AT = AT+1;
	if(AT > 500){Object.Destroy(gameObject);}}
	
	
	}
	}
}
