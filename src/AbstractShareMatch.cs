/*
 * Gives subclasses one protected call to UIOverlayManager.CreateGameFaccebookScreenshoot.
 */
using UnityEngine;

public abstract class AbstractShareMatch : MonoBehaviour {
	protected void ShareScreenshotOnFB() {
		UIOverlayManager.CreateGameFaccebookScreenshoot();
	}
}
