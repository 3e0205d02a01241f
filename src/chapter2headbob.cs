/*
 * Bobs this transform's local height on a sine wave while the player moves. CharacterMotor.vel
 * sets both how fast the wave advances and how high it swings. The static boblevel holds the last
 * bobbed height, and the static bob must be 0 for any bobbing to run.
 */
using UnityEngine;

[System.Serializable]
public class chapter2headbob : MonoBehaviour {
    private float timer = 0.0f;
    public float bobbingSpeed = 0.18f;
    public float bobbingAmount = 0.2f;
    public float midpoint = 2.0f;
    public Transform movetest;
    public static float boblevel;
    public static int bob;
    public float pp;
    
    /// <summary>
    /// Destroys itself on quality levels 1 and 3 and otherwise does nothing while speed is at or
    /// below 0.5 once the head is back at its midpoint.
    /// </summary>
    void FixedUpdate () {
    if(MenuQuality.qualitylow==1||MenuQuality.qualitylow==3)  Destroy(this);
    if(CharacterMotor.vel<=0.5f && timer==0) return;
    
    if(bob==0){
    float waveslice = 0.0f;
      
    // The phase step per fixed update grows with speed: at vel 5 it is 5 × 0.032 = 0.16 radians.
    float timerfaster=CharacterMotor.vel  * 0.032f;
  
      // Speed under 0.5 with a nonzero timer resets the phase, so waveslice stays 0 and the head
      // snaps back to midpoint.
      if(CharacterMotor.vel<0.5f) timer=0;
    
     else{
      // The wave is sampled before the phase advances, so the first step after a reset reads
      // sin(0) = 0 and holds midpoint.
      waveslice = Mathf.Sin(timer);
      timer = timer + timerfaster;
      if (timer > Mathf.PI * 2) {
        timer = timer - (Mathf.PI * 2);
      }
    }
      
      
      if (waveslice != 0) {
        // The amplitude also scales with speed: at vel 5 it is waveslice × 0.2 × 1.28.
        float translateChange = waveslice * (bobbingAmount*(timerfaster*8));
       float weapontilt=CharacterMotor.vel*0.5f;
        // The clamp gives full amplitude from vel 2 upward and half amplitude at vel 1.
        weapontilt = Mathf.Clamp(weapontilt, 0, 1);
        translateChange=weapontilt*translateChange;

         boblevel = midpoint + translateChange;

         Vector3 position = transform.localPosition;
        position.y = boblevel;
       transform.localPosition=position;
      } else {
           Vector3 position = transform.localPosition;
        position.y = midpoint;
       transform.localPosition=position;
        
      }
    }
  }
}
