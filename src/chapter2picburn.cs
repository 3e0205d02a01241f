/*
 * While the static photofire is 1, plays the fire sound, emits fire and smoke, and each frame
 * fades the material's alpha and darkens its emission. Once alpha is below 0.2 the collider goes,
 * and below 0 the object is destroyed. Start resets photofire so a fresh load begins unburnt.
 */
using UnityEngine;

[System.Serializable]
public class chapter2picburn : MonoBehaviour {
 public ParticleEmitter fire;
 public ParticleEmitter smoke;
 
 
 public Color colour;
 public Color colourA;
 
 public AudioSource firesound;
 
 public static int photofire;
 void Start () {
        fire.emit = false;
        smoke.emit = false;
        photofire=0;
        colourA = renderer.material.color ;
        colour = renderer.material.GetColor("_Emission");
        }
        
        
        void Update() {
             
            if (photofire==1){
                  if(!firesound.isPlaying) firesound.Play();   
                fire.emit = true;
                smoke.emit = true;
                // Starting from alpha 1, the collider goes after about 307 frames and the object
                // after about 384.
                colourA.a-=0.00261f;



                // Over those 384 frames emission darkens by only about 0.31 per channel.
                colour.r-=0.0008f;
                colour.b-=0.0008f;
                colour.g-=0.0008f;
                renderer.material.SetColor("_Emission",colour);
                 renderer.material.SetColor("_Color",colourA);
                   // Checking for null avoids a second Destroy on later frames.
                   if(colourA.a<0.2f) if(collider!=null)Destroy(collider);
                if(colourA.a<0){

                fire.emit = false;
                smoke.emit = false;
                Destroy(gameObject);
                }
                
            }
            
        }
}
