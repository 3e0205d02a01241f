/*
 * Fills the text mesh with the closing mission report once at start, then scrolls it upward every
 * frame.
 */
using UnityEngine;


public class chapter2finishtext : MonoBehaviour {

	public TextMesh finishtext;

	
	void Start () {
		
		finishtext.text = "                           Mission Report\n\n" 
		+ "As night turned to day the lake seemed peaceful.\n" 
		+ "Sadly my good friend Dr Everett did not make it.\n" 
		+ "Without his help I would have never survived.\n" 
		+ "The creation of new homes around the lake had\n" 
		+ "triggered the spirtiual activity.\n\n" 
		
		+ "A great injustice to the native population forced\n" 
		+ "them to act in the only way they could.\n" 
		+ "Unfortunately their revenge was " 
		+ "taken out on\n" 
		+ "individuals who were not responsible.\n\n" 
		
		+ "At least now they may find peace.\n"
		+ "________________________________________";
		
	}
	
	void Update () {
	
		var position = finishtext.transform.position;
		// The rise is frame-rate independent at 0.5 units per second, so after 10 seconds the text
		// is 5 units higher; it keeps rising while the component runs.
		position.y += 0.5f*Time.deltaTime;
		finishtext.transform.position = position;
	
	}
}
