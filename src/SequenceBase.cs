using UnityEngine;

// A scripted step of the tutorial match; its hint is a hand sprite.
public abstract class SequenceBase : MonoBehaviour {
	public GameObject handSprite;

	protected TutorialGameManager Gm {
		get { return (TutorialGameManager)GameManager.instance; }
	}

	protected TutorialHandManager Hand {
		get { return Gm.tutorialSequenceManager.THM; }
	}

	public abstract void StartSequence();

	public virtual void DisableHandSprite() {
		handSprite.SetActive(false);
	}

	protected void Next() {
		Gm.tutorialSequenceManager.StartNextSequence();
	}
}
