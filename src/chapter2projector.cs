/*
 * Drives a scripted projector scene while the player is inside the trigger. Entry sets projecton
 * and activates inner. Update then disables the terrain and, once the static projectorplay is 1,
 * runs a sequence chosen by key4's height. With key4 above ground, the door opens, music plays,
 * pictures scroll and the girl rises then walks while the pulse climbs. With key4 below ground, a
 * scream plays, the door closes, the music fades and the girl retreats. Leaving restores the
 * terrain and silences the audio.
 */
using UnityEngine;

[System.Serializable]
public class chapter2projector : MonoBehaviour {
public Transform girl;
public Transform pictures;
public Transform nosignal;
public GameObject inner;
public GameObject key4;
public GameObject watersplash;

public Terrain terrainmodel;
public int projecton;

public int ton;
public int toff;
public static int projectorplay;

public AudioSource slowmusic;
public AudioSource scream;
public AudioSource doora;

public int screamonce;
public Transform door;

public float timet;



void OnTriggerEnter (Collider other2){
if(other2.collider.name=="APlayer") {
projecton=1;
    inner.SetActiveRecursively(true);
}

 }

 
 void OnTriggerExit (Collider other) {
// When the projector is playing and key4 is at or above y = 0, leaving does not shut the scene.
if(projectorplay!=0) if(key4.transform.position.y>=0) return;



    inner.SetActiveRecursively(false);
    
    
    
    scream.enabled=false;
    slowmusic.enabled=false;
    doora.enabled=false; 
    
    
    projecton=0;



 }
 
 
 
void Start () {
// With ton at 1, the first Update outside the trigger re-enables the terrain and silences audio.
ton=1;
screamonce=0;
projectorplay=0;
}

void Update () {

timet=Time.deltaTime;

if(projecton==1){
// The toff and ton flags make the terrain switch run once per change of projecton rather than
// every frame.
if(toff==1) {  terrainmodel.GetComponent<Terrain>().enabled=false; toff=0;}
ton=1;
if(projectorplay==1){ 


// Opens 2.3 degrees per frame until local y reaches 359; from 270 that takes about 39 frames.
if(key4.transform.position.y>0) if(door.localEulerAngles.y<359) { Vector3 dooropen=door.localEulerAngles; dooropen.y=door.localEulerAngles.y+2.3f; door.localEulerAngles=dooropen; chapter2start.startmenulive=1;}
if(nosignal.transform.position.y>0) if(key4.transform.position.y>0) {slowmusic.enabled=true; slowmusic.Play(); doora.enabled=true; doora.Play();
}

// Sinking nosignal right away means the music start above fires only on the first playing frame.
Vector3 nosignalpos=nosignal.transform.position;
nosignalpos.y= -100;
nosignal.transform.position=nosignalpos;
Vector3 picturespos=pictures.transform.localPosition;
// Pictures slide 0.01 local z per frame for as long as the projector plays.
picturespos.z=pictures.transform.localPosition.z - 0.01f;
pictures.transform.localPosition=picturespos;

 // Past 1,420,000 samples of slowmusic, pulse is pinned to 4 while key4 stays above ground. The
 // girl branches below run only before that point with key4 at or above 0.
 if(slowmusic.timeSamples>1420000 ){ if(key4.transform.position.y>0) chapter2pulse.pulse=4;}
else if(key4.transform.position.y<0) {
    if(screamonce==0) { scream.enabled=true;scream.Play(); doora.enabled=true; doora.Play(); screamonce=1;
    }

// Closes 1 degree per frame down to 270 and fades music 0.02 per frame, silent from full after 50
// frames.
if(door.localEulerAngles.y>270) {Vector3 doorclose=door.localEulerAngles; doorclose.y=door.localEulerAngles.y-1; door.localEulerAngles=doorclose; slowmusic.volume=slowmusic.volume -0.02f; chapter2start.startmenulive=0;}


Vector3 girlback=girl.transform.localPosition;
girlback.x=girl.transform.localPosition.x-0.1f;
girl.transform.localPosition=girlback;

watersplash.particleEmitter.emit=false;

}

else if(girl.transform.localPosition.y<1.060806f) {

Vector3 girlrise=girl.transform.localPosition;
// Rising and walking use deltaTime, so the girl moves 0.25 units per second regardless of frame
// rate.
girlrise.y=girl.transform.localPosition.y+0.25f*timet;
girl.transform.localPosition=girlrise;

Vector3 girlforward=girl.transform.localPosition;
girlforward.x=girl.transform.localPosition.x+0.25f*timet;
girl.transform.localPosition=girlforward;
Vector3 splashpos=watersplash.transform.position;
splashpos.x=watersplash.transform.position.x+0.25f*timet;
watersplash.transform.position=splashpos;
}else{
watersplash.particleEmitter.emit=false;


Vector3 girlwalk=girl.transform.localPosition;
girlwalk.x=girl.transform.localPosition.x+0.25f*timet;
girl.transform.localPosition=girlwalk;

// Climbs 0.0036 per frame until it reaches 3.5.
if(chapter2pulse.pulse<3.5f) chapter2pulse.pulse=chapter2pulse.pulse+0.0036f;
}


}
}else { 
toff=1;
if(ton==1){
terrainmodel.GetComponent<Terrain>().enabled=true;


scream.enabled=false;
slowmusic.enabled=false;
doora.enabled=false;
ton=0;}}


 }
}
