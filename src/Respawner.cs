using UnityEngine;

/// <summary>
/// Unity's == treats a destroyed Transform as null, so a fresh copy is spawned at the stored pose
/// once the target is destroyed.
/// </summary>
[System.Serializable]
public class Respawner : MonoBehaviour {
	
	public Transform target;
	
	public Transform replace;
	
	private Vector3 posBuffer;
	
	private Quaternion rotBuffer;
	
	// Use this for initialization
	public virtual void Start () {
		
		// 목표가 있는 자리를 설정
		posBuffer = target.position;
		
		rotBuffer = target.rotation;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if (target == null)
		{
			if (replace != null)
			target = (Transform)Instantiate(replace, posBuffer, rotBuffer);
		}
		
	}
}
