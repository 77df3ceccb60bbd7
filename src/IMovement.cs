/*
 * Contract for a movement controller: a level-update notification, a Move step given the press
 * state, and Reset.
 */
using UnityEngine;

public interface IMovement
{
    Character.Mode mode { get; set; }
    Vector3 speed { get; set; }
    Vector3 acceleration { get; set; }    
	
    void OnLevelUpdated(Level level);
    void Move(bool pressed);
    void Reset();
}
