/*
 * Runs the tutorial steps in array order, starting with StartFirstSequence. Each StartNextSequence
 * call reports the step to analytics, hides it, blocks all cards and starts the next step. After
 * the last step it resets the time scale to 1 and unblocks the cards.
 */
using UnityEngine;
using UnityAnalyticsTordeno;

public class TutorialSequenceManager : MonoBehaviour {
	public enum TutorialSequences {
		NONE,
		DRAG_DROP,
		FLIP,
		BOT_SECOND_PLAY
	};

	public SequenceBase[] sequences;

	public int currentSequenceId;

	public TutorialHandManager THM;

	public void Start() {
		THM = FindObjectOfType<TutorialHandManager>();
		currentSequenceId = 0;
	}

	public void StartFirstSequence(){
		sequences[currentSequenceId].StartSequence();
	}

	public void StartNextSequence(){
		// Analytics errors are caught so they cannot stop the tutorial from moving on.
		try{
			AnalyticsPRINOTRA.Event_Finish_Tutorial_Step (sequences [currentSequenceId].ToString ());
		}catch{
			Debug.Log ("Error con Analytics");
		}
		Debug.Log ("Starting next sequence");
		sequences [currentSequenceId].gameObject.SetActive(false);
		currentSequenceId++;
		THM.BlockSelectionAllCards ();
        if(currentSequenceId < sequences.Length) {
			sequences[currentSequenceId].gameObject.SetActive(true);
			sequences [currentSequenceId].StartSequence ();
        }
        else
		{  
			Debug.Log ("No more sequences: " + sequences.Length);
			Time.timeScale = 1f;
			THM.UnBlockSelectionAllCards ();
        }
    }
}
