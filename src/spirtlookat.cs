using UnityEngine;

[System.Serializable]
public class spirtlookat : MonoBehaviour {
  public Transform player;


  /// <summary>
  /// Turning stops while no camera sees this renderer.
  /// </summary>
  public virtual void OnBecameVisible () {
    enabled = true;
  }

  public virtual void OnBecameInvisible () {
    enabled = false;
  }

  // Use this for initialization
  public virtual void Start() {
  }

  // Update is called once per frame
  public virtual void Update () {
  	// Aims at the player's x and z at height zero, not at the player's own height.
  	transform.LookAt(new Vector3(player.position.x, 0, player.position.z));

  }
}
