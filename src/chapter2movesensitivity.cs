/*
 * Tints this material bright and more opaque when the saved moves preference equals check, dim and
 * faint otherwise.
 */
using UnityEngine;

[System.Serializable]
public class chapter2movesensitivity : MonoBehaviour {

public int check;
void Start () {

}

void Update () {
if(PlayerPrefs.GetInt("moves")==check){

renderer.material.color= new Color (1, 0.4f, 0.4f, 0.8f);
}
else{

renderer.material.color= new Color (0.7f, 0.25f, 0.25f, 0.4f);
}
}
}
