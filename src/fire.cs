/*
 * Turns touches into gunshots and animates the gun each frame. Update counts touches, notes which
 * ones ended, and flags swipes and taps inside the middle band of the screen. A short tap becomes
 * the shot flag bc, and a shot spawns a projectile, plays a sound, raycasts 70 units ahead and
 * reacts to the hit object by its name. Recoil and reload animations then play out over later
 * frames. Update also changes gravity with the hand's depth once chapter2checkscript.firelit is 1,
 * and switches weather particles between inside and outside.
 */
using UnityEngine;

[System.Serializable]
public class fire : MonoBehaviour {
/// <summary>
/// Static, so the count is shared by every instance instead of being held per gun.
/// </summary>
public static int bullet = 25;

public int swipe;
public int menugo;
public static int menuon;

/// <summary>
/// Timer0 and Timer1 are per-finger press timers. They start when a touch begins, count up each
/// frame and clear after passing 100, so a swipe counts only when the press lasted more than one
/// frame and stayed under that limit.
/// </summary>
public float Timer0;
public float Timer1;
public float mover0;
public float mover0end;
public float mover1;
public float mover1end;


public int checkT;
public int onegood;
public int twogood;
public int reloadonce;

public int movfire0;
public int movfire1;
public float thres;
public float thres2;
public int tapcount;

public Transform sparkes;

public Transform projectile;

public Transform bulletcase;
public Transform bhblock;

public ParticleSystem rain;
public ParticleSystem skyrain;

public ParticleEmitter rainsparkstorch;
public ParticleEmitter rainsparksgun;
public ParticleEmitter rainsparksdrip;

public ParticleSystem leaves;
public Transform hand;
public int rangeset;

public Transform guncock;
public Transform gunrange;

public float bulletSpeed = 20;
public float shootForce = 1;

public float force;
public int armkill;

public static float timer;

public float trigger;
public int bc;
public int firing;
public static int Sfiring;
public int TT;

public int reload;
public int handreturn;

public float fcountstore;
public int ftimer;
public int tdiff;

/// <summary>
/// set1 and set2 make the indoor and outdoor particle setups apply only once on each change.
/// </summary>
public int set1;
public int set2;

public int swidth;
public int sheight;

public int nofire;

public AudioSource blaster;
public AudioSource reloadA;

public static int screenhit;
public static int click;

public TextMesh bullettext;
public GreenNightVision chromatic;
public Camera playercamera;

public chapter2rigkill someScript;
public chapter2panel someScript2;
public BreakableObject crateScript;

public chapter2stonerotate rockScript;

public GameObject rock1;
public GameObject rock2;
public GameObject rock3;

public GameObject everett;

public undead undeadscript;
public krasue zombieheadghost;

public static int rockhit1;
public static int rockhit2;
public static int rockhit3;

public static int holdfire;
/// <summary>
/// once0, once1 and once2 record the last gravity zone applied, so Physics.gravity is written only
/// on entering a zone.
/// </summary>
public int once0;
public int once1;
public int once2;
 
public int checkend;
public static int fcount;

/// <summary>
/// The minimum swipe distance is screen width divided by 58 in integer division, so a width of 1280
/// gives 22.
/// </summary>
public float mwidth;


public int wt;

/// <summary>
/// end0 and end1 record whether touch 0 or touch 1 ended on the current frame.
/// </summary>
public int end0;
public int end1;

public void Start(){

wt = 0;

Physics.gravity = new Vector3(0,-9,0);

bullettext.text = ""+bullet;

chromatic = playercamera.camera.GetComponent<GreenNightVision>();
}


public void Update () {

int touchCount = 0;

// Sfiring is a static copy of firing. It is written here and again at the end of Update, so it
// reflects this frame's change.
Sfiring = firing;

onegood = 0;
twogood = 0;

// Screen sizes are refreshed while simplelook.resset is above zero and during the first ten
// frames.
if(simplelook.resset > 0){
swidth = Screen.width;
mwidth = swidth/58;
sheight = Screen.height;
}

if(wt < 10){
swidth = Screen.width;
mwidth = swidth/58;
wt ++;
sheight = Screen.height;
}

// Hand z between 6 and 25 gives a z pull of -300, z above 25 gives -450, and any other z,
// including exactly 25, gives 0.
if(chapter2checkscript.firelit == 1){
if(hand.position.z > 6 && hand.position.z <25){
if(once0 == 0){
Physics.gravity = new Vector3(0,-9,-300);
once2 = 0;
once0 = 1;
once1 = 0;
}
}else{

if(hand.position.z > 25){
if(once1 == 0){
Physics.gravity = new Vector3(0,-9,-450);
once0 = 0;
once2 = 0;
once1 = 1;
}
}else{

if(once2 == 0){
Physics.gravity = new Vector3(0,-9,0);
once0 = 0;
once2 = 1;
once1 = 0;
}
}
}
}

// With this quality setting, outside 0 turns on only the torch sparks, while outside 1 or 2 turns
// on rain, leaves, gun sparks and drips.
if(MenuQuality.qualitylow == 0)
if(CharacterMotor.outside == 0){
if(set1 == 0){
skyrain.enableEmission = false;
rain.enableEmission = false;
leaves.enableEmission = false;
rainsparkstorch.emit = true;
rainsparksgun.emit = false;
rainsparksdrip.emit = false;
set1 = 1;
set2 = 0;
}
}else{
	if(CharacterMotor.outside == 1 || CharacterMotor.outside == 2){
if(set2 == 0){
	skyrain.enableEmission = true;
rain.enableEmission = true;
leaves.enableEmission = true;
rainsparkstorch.emit = false;
rainsparksgun.emit = true;
rainsparksdrip.emit = true;
set1 = 0;
set2 = 1;
}

}
}

// Low quality turns off all the particles, then sets qualitylow to 3 so that neither quality block
// runs again.
if(MenuQuality.qualitylow == 1){
skyrain.enableEmission = false;
rain.enableEmission = false;
leaves.enableEmission = false;
rainsparkstorch.emit = false;
rainsparksgun.emit = false;
rainsparksdrip.emit = false;

MenuQuality.qualitylow =3;
}


if(firing == 0)
if(holdfire == 0){
touchCount = 0;
foreach (Touch touch in Input.touches) {

// A touch in its Began phase arms trigger, clears ftimer and stores its index in fcountstore.
// fcount ends up holding the touch count.
if (touch.phase != TouchPhase.Ended || touch.phase != TouchPhase.Canceled) if (touch.phase == TouchPhase.Began){

trigger = 1;
fcountstore =touchCount;
ftimer = 0;

}
 	touchCount++;
 	fcount= touchCount;
}

 if(touchCount == 2){
if(Input.GetTouch(0).phase == TouchPhase.Ended){
end0 = 1;
}else{
end0 = 0;
}


if(Input.GetTouch(1).phase == TouchPhase.Ended){
end1 = 1;
}else{
end1 = 0;
}

 }


if(touchCount == 1){
if(Input.GetTouch(0).phase == TouchPhase.Ended){
end0 = 1;
}else{
end0 = 0;
}
}


// A swipe compares x+y at touch start and touch end. For example, a move from (100,200) to
// (130,200) differs by 30, which is at least 22, so it counts. A move of +50 in x and -50 in y
// sums to no change.
if(touchCount == 2){
if(Input.GetTouch(1).phase == TouchPhase.Began){

Timer1 += 1;
mover1 =(simplelook.inputx1+simplelook.inputy1);
}


if(end1 == 1){
mover1end = (simplelook.inputx1+simplelook.inputy1);

if(Mathf.Abs(mover1 - mover1end) >= mwidth)
if(Timer1 > 1){
swipe = 1;
}
}


if(Input.GetTouch(0).phase == TouchPhase.Began)
if(Input.GetTouch(0).fingerId == 0){

Timer0 += 1;
mover0 =(simplelook.inputx0+simplelook.inputy0);
}

if(end0 == 1){
mover0end = simplelook.inputx0+simplelook.inputy0;

if(Mathf.Abs(mover0 - mover0end) >= mwidth)
if(Timer0 > 1){
swipe = 1;
}
}

}else{

if(touchCount == 1){
if(Input.GetTouch(0).phase == TouchPhase.Began){
Timer0 += 1;
mover0 =(simplelook.inputx0+simplelook.inputy0);
}
if(end0 == 1){
mover0end = simplelook.inputx0+simplelook.inputy0;
if(Mathf.Abs(mover0 - mover0end) >= mwidth)
if(Timer0 > 1){
swipe = 1;
}
}
}

}

// The first frame of a press raises the timer to 2, which the Timer > 1 test needs. When the count
// reaches 101 it resets to 0.
if(Timer0 > 0)
Timer0 += 1;
if(Timer0 > 100)
Timer0 = 0;

if(Timer1> 0)
Timer1 += 1;
if(Timer1 > 100)
Timer1 = 0;

 if(touchCount == 2){
screenhit = 0;
onegood = 0;
twogood = 0;

 // Only x is tested. With a width of 1280 the band runs from 256 to 1024.
 if(simplelook.inputx0 > swidth/5 && simplelook.inputx0 < swidth/5*4){
 screenhit = 1;
 onegood =1;
 }
  if(simplelook.inputx1 > swidth/5 && simplelook.inputx1 < swidth/5*4){
 screenhit = 1;
 twogood =1;
 }
 }
if(touchCount == 1){
screenhit = 0;
 if(simplelook.inputx0 > swidth/5 && simplelook.inputx0 < swidth/5*4){
 screenhit = 1;
 onegood =1;
 }
 }

// menugo is set when x is past the left sixth of the screen and y is above five sixths of its
// height.
if(simplelook.inputx0 > swidth/6 && simplelook.inputy0 > sheight/6*5){
menugo = 1;
print("hhhhh");
}
else menugo = 0;

// Each else binds to the nearest if, so a touch flag survives only if that touch ended this frame.
// When the touch count differs, the outer test has no else and the flag is left as it was.
if(click ==0){
if(touchCount == 2)
if(end1 == 1)
if(twogood == 1)
twogood = 1;
else
twogood = 0;
else
twogood = 0;

if(touchCount >0)
if(end0== 1)
if(onegood == 1)
onegood = 1;
else 
onegood =0;
else
onegood =0;

// nofire changes only when a touch qualifies. Otherwise it keeps its last value.
if(twogood == 1 || onegood == 1)
if(swipe == 1){
nofire = 1;
}else{
nofire = 0;
}
}
}

if(trigger == 1){


if(timer <30){
if(menuphonescript.menu == 1){

if(touchCount == 2){
if(end0 == 1)
click = 1;

if(end1 == 1)
click = 1;
}else{
if(touchCount == 1)
if(end0 == 1)
click = 1;
}
}
}



// The click that a tap sets takes the shot. Setting timer to 33 forces the reset below on the same
// frame.
if(click == 1){
if(screenhit == 1)
if(CharacterMotor.bt >149){

if(nofire == 0)
bc = 1;
click = 0;

checkend = 0;
timer = 33;

}

}

// This clears the tap state after the window, or straight after a shot.
if(timer > 30){
trigger = 0;
timer = 0;
click = 0;
swipe = 0;
Timer0 =0;
Timer1 = 0;
checkend = 0;
}
timer +=Time.deltaTime*100;
}


if(bc == 1)if(bullet > 0){
screenhit = 0;

// A shot taken in the menu zone recentres simplelook's input, sets menuon and returns, which skips
// recoil, reload and the final Sfiring write.
if(menugo == 1){
simplelook.inputx0 = swidth/2;
simplelook.inputy0 = sheight/2;
menuon = 1;
menugo = 0;
bc =0;
firing = 0;
return;
}


if(MenuQuality.qualitylow == 0)
chromatic.enabled = true;

firing = 1;
bullet = 25;
bullettext.text = ""+bullet;

// The cock jumps to 0.22 and steps back down in later frames.
Vector3 cockPosition = guncock.localPosition;
cockPosition.y =.22f;
guncock.localPosition = cockPosition;
blaster.pitch = 1.2f+(Random.value*0.1f);
blaster.audio.Play();
timer = 0;
bc = 0;
trigger = 0;
TT = 0;

Transform instantiatedProjectile = Instantiate(projectile,
                                                    transform.position,
                                                    transform.rotation)
                                                    as Transform;
instantiatedProjectile.rigidbody.AddForce(instantiatedProjectile.transform.forward * shootForce);

// instantiate bullet shell.
if(MenuQuality.qualitylow == 0){   
chromatic.enabled = true;
// Shells spawn only on high quality while CharacterMotor.vel is under 7.
if(CharacterMotor.vel < 7){
Transform instantiatedbullet = Instantiate(bulletcase,
 													 transform.position,transform.rotation)as Transform;
 }
}
                                                    
RaycastHit hit;


Vector3 direction = transform.TransformDirection(Vector3.forward);
 
// Reactions are chosen by the name of the hit transform. A name can match several tests below.
if (Physics.Raycast (transform.position, direction, out hit, 70)){
 	if(hit.transform.name != "Boat")
 	Instantiate(sparkes, hit.point, Quaternion.identity);
 	
 if(hit.transform.name == "Zombie"){
 undeadscript = hit.transform.GetComponent<undead>();
 undeadscript.Zombiehit();
 }
 
  if(hit.transform.name == "Zombiedarkghost"){
 undeadscript = hit.transform.GetComponent<undead>();
 undeadscript.Zombiehit();
 }
 
 if(hit.transform.name == "zombieheadghost"){
 zombieheadghost = hit.transform.GetComponent<krasue>();
 print("hittt");
 zombieheadghost.Zombiehit();
 }else if(hit.rigidbody){
hit.rigidbody.AddForceAtPosition(direction * force, hit.point);
}
 
 if(hit.transform.name == "breakablecrate"){
 crateScript = hit.transform.GetComponent<BreakableObject>();
crateScript.triggerBreak();
 }
 
 if(hit.transform.name == "glowRock")
 if(chapter2checkscript.moverocks == 1){
 rockScript = rock1.transform.GetComponent<chapter2stonerotate>();
 rockhit1 = 1;
 rockScript.Spin();
 }
 
 if(hit.transform.name == "glowRock2")
 if(chapter2checkscript.moverocks == 1){
 rockScript = rock2.transform.GetComponent<chapter2stonerotate>();
 rockhit2 = 1;
 rockScript.Spin();
 }
 
 if(hit.transform.name == "glowRock3")
 if(chapter2checkscript.moverocks == 1){
 rockScript = rock3.transform.GetComponent<chapter2stonerotate>();
 rockhit3 = 1;
 rockScript.Spin();
 }
 
 if(hit.transform.name == "edgecube"){
 	Transform instantiatedBHCUBE = Instantiate(bhblock,
                                                    hit.point,
                                                    hit.transform.rotation)
                                                    as Transform;
 }
 
  // Once armkill reaches 7, a shot at girl sets the chapter end. Before that it only sets
  // girlgunhit.
  if(hit.transform.name == "girl")
 if(armkill >=7){
 chapter2checkscript.end = 1;
 chapter2checkscript.stalker = 0;
 }else{
  chapter2girlrandom.girlgunhit = 1;
  }

 // A Rigidbody is added at run time so the hit piece can be pushed, with a sixth of force here and
 // half for woodP.
 if(hit.transform.name == "doll"){
 someScript = hit.transform.GetComponent<chapter2rigkill>();
 someScript.enabled = true;
 hit.collider.gameObject.AddComponent<Rigidbody>();
hit.rigidbody.AddForceAtPosition(direction * (force/6), hit.point);
chapter2pulse.pulse = 0;
 }
 
  if(hit.transform.name == "woodP"){
 someScript = hit.transform.GetComponent<chapter2rigkill>();
 someScript.enabled = true;
 hit.collider.gameObject.AddComponent<Rigidbody>();
hit.rigidbody.AddForceAtPosition(direction * (force/2), hit.point);
 }
 
 if(hit.transform.name == "woodPile1"){
 someScript2 = hit.transform.GetComponent<chapter2panel>();
 someScript2.enabled = true;
 }
 
 
// The range marker moves to the hit point on any skel target.
if(hit.transform.name == "skelA")
gunrange.position = hit.point;

if(hit.transform.name == "skelB")
gunrange.position = hit.point;

if(hit.transform.name == "skelC")
gunrange.position = hit.point;

if(hit.transform.name == "skelD")
gunrange.position = hit.point;

// This test uses the collider's name. A matching piece is dropped to y -100, and each drop counts
// toward armkill.
if(hit.collider.name == "leftarmreach"){
Vector3 hitPosition = hit.transform.position;
hitPosition.y  = -100;
hit.transform.position = hitPosition;
armkill ++;
}
 
}
// Every shot resets the hand pitch before the recoil steps add to it.
Vector3 handAngles = hand.localEulerAngles;
handAngles.x =9.69023f;
hand.localEulerAngles = handAngles;

}

// From 0.22 the cock drops by 0.025 per frame, which takes about nine frames, or by 0.04, which
// takes six on low quality. The hand pitch rises on each of those frames.
if(guncock.localPosition.y > 0 && bullet > 0){
Vector3 cockPosition = guncock.localPosition;
Vector3 handAngles = hand.localEulerAngles;
if(MenuQuality.qualitylow == 0){
cockPosition.y -=(.025f);
handAngles.x +=(1.35f);
}else{
cockPosition.y -=(.04f);
handAngles.x +=(1.6f);
}
guncock.localPosition = cockPosition;
hand.localEulerAngles = handAngles;

rangeset =1;
}else{

// When the recoil ends, the range marker is moved once to a local y of 1110, and firing and the
// chromatic effect are cleared.
if(rangeset == 1){
Vector3 rangePosition = gunrange.localPosition;
rangePosition.y =1110;
gunrange.localPosition = rangePosition;
rangeset = 0;
}

if(firing == 1){
chromatic.enabled = false;
firing = 0;
}
}


if(bc ==1 &&bullet < 1){
reload = 1;
}


if(reload == 1){

if(reloadonce == 0){
reloadA.Play();
reloadonce = 1;
}

// Frames 1 to 19 lower and tilt the hand. Frame 20 does nothing, and frames 21 to 40 raise it
// again.
handreturn += 1;
if(handreturn < 20){
Vector3 handPosition = hand.localPosition;
handPosition.y -=(.1f);
hand.localPosition = handPosition;
Vector3 handAngles = hand.localEulerAngles;
handAngles.x +=(2.8f);
hand.localEulerAngles = handAngles;
}
if(handreturn > 20){
Vector3 handPosition = hand.localPosition;
handPosition.y +=(.1f);
hand.localPosition = handPosition;
Vector3 handAngles = hand.localEulerAngles;
handAngles.x -=(2.8f);
hand.localEulerAngles = handAngles;
}
// At frame 40 the hand is set to its rest pose, which cancels the mismatch of 19 steps down
// against 20 steps up.
if(handreturn == 40){
reload = 0;
bullet = 12;
bullettext.text = bullet +"";
handreturn = 0;
Vector3 handPosition = hand.localPosition;
handPosition.y =-.0264f;
hand.localPosition = handPosition;
Vector3 handAngles = hand.localEulerAngles;
handAngles.x =9.69023f;
hand.localEulerAngles = handAngles;
bc = 0;
reloadonce = 0;
}
}

Sfiring = firing;
}
}
