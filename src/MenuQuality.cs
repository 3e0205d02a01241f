/*
 * Counts frames from Start. On frame 2 it picks the main camera's field of view from its aspect
 * ratio, sets the static FOV offset to match, and lengthens the fixed timestep when qualitylow is
 * 1 or 3. On frame 30, a 1024-wide screen is set to quality level 2.
 */
using UnityEngine;

public class MenuQuality : MonoBehaviour {
public GameObject maincam;
public int FrameCounter;
public static int qualitylow;
public float aspect,aspectset;
public static float FOV;
	// Use this for initialization
	void Start () {FrameCounter=0;
	
	}
	
	// Update is called once per frame
	void Update () {
      
      
         if((FrameCounter==30)&&(Screen.width==1024))
         QualitySettings.SetQualityLevel(2);
       
         
        

        if(FrameCounter==2){
        
        aspect=maincam.camera.aspect;
        if((qualitylow==1)||(qualitylow==3))
            Time.fixedDeltaTime=0.03f;
// For example, 4:3 (1.33) gives 80, 16:10 (1.6) gives 75 and 16:9 (1.78) gives 65; an aspect of
// exactly 1.51 or 1.7 matches no branch and keeps the current field of view.
if(aspect<(1.51f))
{
maincam.camera.fieldOfView=80;
 FOV=-0.05f;
}
else
if((aspect>(1.51f))&&(aspect<(1.7f)))
{
maincam.camera.fieldOfView=75;
FOV=0f;
}
else
if(aspect>(1.7f))
{
 maincam.camera.fieldOfView=65;
 FOV=0.05f;
}
        
   
        aspectset=maincam.camera.fieldOfView;
        }
        FrameCounter=FrameCounter+1;
	}
}
