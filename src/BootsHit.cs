/*
 * A trigger zone on an enemy. When the character enters it while the enemy lives and no character
 * hit has landed, the enemy dies by the boots skill and the boots bonus coins are scored.
 */
using UnityEngine;

public class BootsHit : MonoBehaviour
{
	Enemy enemy;
	CharacterHit characterHit;

	void OnTriggerEnter(Collider otherCollider)
	{
		if (!otherCollider.GetComponent<Character>() || characterHit.didHit || !enemy.alive)
			return;
		
		AudioControl.Play(AudioControl.Sound.Crystal);
		
		characterHit.allowHit = false;
		enemy.Die(Character.Skill.Boots);
		Running.Instance.ForceMove();
		GameManager.Score(Boots.BonusCoins);
		AudioControl.Play(AudioControl.Sound.SteppedEnemy);
		Boots.Hit();
	}

	public void Initialize()
	{
		enemy = transform.parent.GetComponent<Enemy>();
		characterHit = enemy.characterHit.GetComponent<CharacterHit>();
	}
}
