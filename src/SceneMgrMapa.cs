using UnityEngine;

/// <summary>
/// Scene script with no behaviour yet.
/// </summary>
public class SceneMgrMapa : MonoBehaviour {

	// INICIO

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
