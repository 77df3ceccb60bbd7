/*
 * Runs the character's switch between running and flying. TransformToMode records the target mode,
 * puts the character in the Transforming mode, fires the exit event and starts the camera
 * transition. While the character stays in that mode, Update plays a jump animation and eases the
 * character toward a point placed relative to the camera. End then commits the target mode, starts
 * that mode's systems and fires the enter event. The static events let other components react to
 * each switch.
 */
using UnityEngine;

public class Transforming : MonoBehaviour {
	public delegate void OnChangeMode();
	public static event OnChangeMode OnEnterRunningMode;
	public static event OnChangeMode OnEnterFlyingMode;
	public static event OnChangeMode OnExitRunningMode;
	public static event OnChangeMode OnExitFlyingMode;

	/// <summary>
	/// Set in Start; the static SpeedFactor reads through it.
	/// </summary>
	public static Transforming Instance;

	public Vector3 toRunningLocalPosition;
	public Vector3 toFlyingLocalPosition;
	public Vector3 initFlyingOffset;
	public Vector3 initRunningOffset;
	
	public Godrays godRays;
	
	public float characterSpeed;
	public float speedFactor = 1;
	public float naturesEssenceTime = 2;
	
	Vector3 newCharacterPosition;
	Transform cameraTransform;
	
	void Start () {
		Instance = this;
		myTransform = transform;
		cameraTransform = Camera.main.transform;
		mode = Character.Mode.Transforming;
		// Start scales the speed once, e.g. 4 with factor 1.5 gives 6.
		characterSpeed *= speedFactor;
	}
	
	void Update () {
		// mode is set to Transforming in Start, so this runs only while the character is
		// switching.
		if(Character.Instance.mode != mode)
			return;
		
		UpdateAnimation();
		Translate();
	}
	
	void UpdateAnimation()
	{
		switch(transformToMode)
		{
		case Character.Mode.Flying:
            Character.Instance.meshs.running.animation.Play("jump_takeoff");
			break;
			
		case Character.Mode.Running:
            Character.Instance.meshs.running.animation.Play("jump_flight_downwards");
			break;
		}
	}
	
	void Translate()
	{
		Vector3 objectiveLocalPosition;
		
		// Targets are camera-local points turned into world space, so the character follows the
		// moving camera.
		if(transformToMode == Character.Mode.Flying)
			objectiveLocalPosition = cameraTransform.TransformPoint(toFlyingLocalPosition);
		else
			objectiveLocalPosition = cameraTransform.TransformPoint(toRunningLocalPosition);
		
		// While fixOnScreen is false, a world offset is added. In the tutorial the flying offset's
		// height is cancelled, e.g. (0,3,2) adds only (0,0,2).
		if(fixOnScreen == false)
			if(transformToMode == Character.Mode.Flying)
			{
				objectiveLocalPosition += initFlyingOffset;
				if(Tutorial.Running)
				{
					objectiveLocalPosition.y -= initFlyingOffset.y;
				}
			}
			else
				objectiveLocalPosition += initRunningOffset;
		
		// Covers deltaTime*characterSpeed of the remaining distance each frame, so movement slows
		// near the target.
		myTransform.position = Vector3.Lerp(myTransform.position, objectiveLocalPosition, Time.deltaTime * characterSpeed);
	}
	
	void Begin()
	{ 
		// Leaving running hides the god rays; End shows them again on return to running.
		if(transformToMode == Character.Mode.Flying)
		{
			godRays.renderer.enabled = false;
			OnExitRunning();
		}
		else	
			OnExitFlying();
		
		fixOnScreen = true;
	}
	
	public void End()
	{
		// Relies on TransformToMode having stored the destination first.
		Character.Instance.mode = transformToMode;
		
		switch(transformToMode)
		{
		case Character.Mode.Flying:
			Flying.Instance.Start();
			Flying.Instance.numberOfEagleForms++;
			// The flying camera sits half a unit above the centre of the spawn bounds.
			CameraFlying.Instance.cameraHeight = TrunkController.SpawnBounds.center.y + 0.5f;
			OnEnterFlying();
			break;
			
		case Character.Mode.Running:
			Character.Instance.Reset();
			CameraRunning.Instance.Reset();
			HUDConsumableItensControl.Instance.Show();
			AvatarChangesManager.EnableNaturesEssence(naturesEssenceTime);
			godRays.renderer.enabled = true;
			OnEnterRunning();
			break;
		}
		
		AvatarChangesManager.Instance.SelectAttackEquip();
	}
	
	/// <summary>
	/// Shows only the mesh for the destination mode.
	/// </summary>
	public void ChangeMesh()
	{
        Character.Instance.meshs.running.SetActiveRecursively(transformToMode == Character.Mode.Running);
        Character.Instance.meshs.flying.SetActiveRecursively(transformToMode == Character.Mode.Flying);
	}
	
	public void TransformToMode(Character.Mode toMode)
	{
		// The HUD hidden on takeoff is shown again in End on landing.
		if(toMode == Character.Mode.Flying)
			HUDConsumableItensControl.Instance.Hide();
		
		transformToMode = toMode;
		
		// Switching to Transforming is what lets Update start moving the character.
		Character.Instance.mode = Character.Mode.Transforming;
		
		Begin();
		CameraTransforming.Instance.Begin();
	}
	
	protected void OnEnterRunning()
	{
		// Each raise checks for null, because raising an event with no subscribers would throw.
		if(OnEnterRunningMode != null)
			OnEnterRunningMode();
	}
	
	protected void OnEnterFlying()
	{
		if(OnEnterFlyingMode != null)
			OnEnterFlyingMode();
	}
	
	protected void OnExitRunning()
	{
		if(OnExitRunningMode != null)
			OnExitRunningMode();
	}
	
	protected void OnExitFlying()
	{
		if(OnExitFlyingMode != null)
			OnExitFlyingMode();
	}
	
	public static float SpeedFactor{
		get{return Transforming.Instance.speedFactor;}
	}

	public Character.Mode transformToMode { get; set; }

	public bool fixOnScreen { get; set; }

	public Transform myTransform { get; set; }

	public Character.Mode mode { get; set; }
}
