using UnityEngine;

public abstract class SequenceBase : MonoBehaviour {
	public void StartSequence() { }
}
