/*
 * Loads the menufix scene additively in a coroutine. Meanwhile Update shows a timed percentage
 * counter, fades the loading music in and out, and destroys mainload once the real load passes
 * 0.99. The counter and the actual load progress run independently.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class chapter2loader : MonoBehaviour {
public AsyncOperation async;
public AsyncOperation async2;
public int t;

public TextMesh textload;
public float prog;
public AudioSource audio1;
public GameObject mainload;


 void Start () {

  t=0;
  // StartCoroutine runs boot up to its first yield, so async is already set when Update first
  // reads it.
  StartCoroutine(boot()); 
            prog=0;
       audio1.volume=0f;
       AudioListener.volume=1f;
       RenderSettings.skybox.SetColor("_Tint",new Color32(127,127,127,255));
       RenderSettings.fogColor=new Color32(31,31,31,255);
       
       }
 
 
 IEnumerator boot() {
        async = Application.LoadLevelAdditiveAsync("menufix");
        yield return async;            
        Debug.Log("Loading complete");
    }
 
 
 
 void Update () {
 if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft) Screen.orientation = ScreenOrientation.LandscapeLeft;
 if(Input.deviceOrientation == DeviceOrientation.LandscapeRight) Screen.orientation =  ScreenOrientation.LandscapeRight;
AudioListener.volume=1f;
// Volume rises 0.01 per frame, reaching full in 100 frames.
if(prog<99){    if(audio1.volume<1)  audio1.volume=audio1.volume+0.01f;}
 // Counts about 27 percent per second, so around 4 seconds to 100.
 prog=prog+Time.deltaTime*27;
 // Past 90 both rules act, for a net -0.01 per frame until prog reaches 99; after that it falls
 // 0.02 per frame.
 if(prog>90) audio1.volume=audio1.volume-0.02f;
 if(prog>100) prog=100;
 // The cast truncates, so 42.7 shows as "42%".
 textload.text=string.Empty+(int)prog+"%";
 
 if(async.progress>0.99f)  Destroy(mainload.gameObject);
                 
 
 t++;                 
 }
}
