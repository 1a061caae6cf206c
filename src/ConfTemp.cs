using UnityEngine;

/// <summary>
/// Startup option that mutes audio once; it relies on AudioMgr.ins already being set in Awake.
/// </summary>
public class ConfTemp : MonoBehaviour {

	/// <summary>
	/// Si esta chequeado la app arranca con audio mute.
	/// </summary>
	public bool silenciarAlInicio;

	void Start() {
		if (silenciarAlInicio) {
			AudioMgr.ins.AudioMute();
		}
	}

	void Update() {		
	}
}
