/*
 * Trigger on a child of an enemy that reports the first contact with the character to the game
 * manager, or kills the enemy when the character is in comet mode.
 */
using UnityEngine;

public class CharacterHit : MonoBehaviour {
	
	public bool didHit;
	Enemy enemy;
	public bool allowHit = true;
	
	void Start()
	{
        enemy = transform.parent.GetComponent<Enemy>();
	}
	
	void OnTriggerEnter(Collider otherCollider)
	{
		if(!allowHit)
			return;
		
		if(didHit)
			return;
		
		Character character = otherCollider.GetComponent<Character>();
		
		if(!character)
			return;

        // In comet mode didHit is not set, so later contacts still reach this check.
        if (Character.Instance.CometMode)
        {
			enemy.Die(Character.Skill.None);
            return;
        }

        GameManager.CharacterHit(enemy);
		didHit = true;

		AudioControl.Play(AudioControl.Sound.ColideEnemy);
	}
	
	/// <summary>
	/// Re-enabling the object resets both flags, so it can hit again.
	/// </summary>
	void OnEnable()
	{
		allowHit = true;
		didHit = false;
	}
}
