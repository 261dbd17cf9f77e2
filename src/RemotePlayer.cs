using UnityEngine;

public class RemotePlayer : Player {
	[SerializeField] protected GameObject cardPrefab;
	[SerializeField] protected GameManager gameManager;
	protected BotAI ai;

	public virtual void StartBot() { }
	public virtual void PlayCard() { }
	public void PrepareNextHandToPlay() { }
}
