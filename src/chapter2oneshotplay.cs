/*
 * On its first Update, adds an AudioSource, loads a clip from Resources and plays it. A frame
 * count then drives cleanup: unused assets at 99, stop at 198, the source removed at 300 and the
 * clip unloaded at 405.
 */
using UnityEngine;

[System.Serializable]
public class chapter2oneshotplay : MonoBehaviour {
public int soundtime;
public AudioSource soundbit;
public AudioClip clip;


void OnBecameVisible () {
enabled=true;
}


void Start () {

}

void Update () {
if(soundtime==0) {soundbit=gameObject.AddComponent<AudioSource>(); clip = Resources.Load("crashbig") as AudioClip;
 soundbit.clip=clip;   soundbit.Play();  soundtime=1; }
// Because this runs in the same frame that sets 1, the count really starts at 2.
if(soundtime>0) soundtime+=1;
if(soundtime==99) Resources.UnloadUnusedAssets ();
if(soundtime==198) soundbit.Stop ();
if(soundtime==300)  { DestroyImmediate(soundbit, true); }
if(soundtime==405) {   Resources.UnloadAsset (clip); clip=null; Resources.UnloadUnusedAssets (); }

}

}
