using UnityEngine;

// A scripted step of the tutorial match; its hint is a hand sprite.
public abstract class SequenceBase : MonoBehaviour {
	public GameObject handSprite;

	protected TutorialGameManager gm { get { return (TutorialGameManager)GameManager.instance; } }
	protected TutorialHandManager hand { get { return gm.tutorialSequenceManager.THM; } }

	public abstract void StartSequence();

	public virtual void DisableHandSprite() {
		handSprite.SetActive(false);
	}

	protected void Next() {
		gm.tutorialSequenceManager.StartNextSequence();
	}
}
