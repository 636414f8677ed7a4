/*
 * Plain serializable holders: a touch record with a flag for whether it is on its object, a
 * pairing of finger ID with an over-object flag, a named font color, and the settings for an audio
 * fade. The constructors only copy their arguments into fields.
 */
using UnityEngine;

//a custom entry in the touches array that also bundles in the data for whether this touch is "on" its object or not
[System.Serializable]
public class CustomTouch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
	public Vector2 delta;
	public float time;
	public bool TouchesAllMember;
}

//for bookkeeping object touches an an entry associated with finger id
[System.Serializable]
public class TouchObject {
	public int TouchID;
	public bool IsOverObject;
	public TouchObject(int T, bool I) {
		TouchID = T;
		IsOverObject = I;
	}
}

//font Cols from enter readable color names
[System.Serializable]
public class FontColors { public string Name; public Color Col; public FontColors(string N, Color C) { Name = N; Col = C; } }
[System.Serializable]
public class FadeAudioParams { public AudioSource Source; public float Volume, Speed; public bool DestroyAfterFade; public FadeAudioParams(AudioSource A, float V, float S, bool D) { Source = A; Volume = V; Speed = S; DestroyAfterFade = D; } }
