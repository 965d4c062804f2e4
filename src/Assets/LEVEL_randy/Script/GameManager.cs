using UnityEngine;

/// <summary>
/// Holds level objects and counts set in the Inspector. No logic runs here.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject[] LEVEL_CHOOSE ;
	public int[] LEVEL_COUNT ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
