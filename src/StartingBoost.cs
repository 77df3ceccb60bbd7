/*
 * Flies the character through the starting boost. Active takes control by disabling its controller
 * and switching its mode, and Update climbs toward a point near the top right of the screen. Once
 * the current platform starts Distance past the boost start, it descends to a landing point on
 * that platform and Desactive returns the character to running.
 */
using UnityEngine;

public class StartingBoost : MonoBehaviour
{
    enum BoostState { UP, DOWN }

    public SkinnedMeshRenderer runningMesh;
    public float minimumSpeed;
    public int level;
    public float[] distances;

    float initPosition;
    CharacterController controller;
    Vector3 landingPosition = Vector3.zero;
    Collider landingCollider;
    BoostState boostState;

    /// <summary>
    /// Active stores level minus one, so boost level 1 reads distances[0].
    /// </summary>
    float Distance { get { return distances[level]; } }
    /// <summary>
    /// With minimumSpeed 10, distances[0] 50 and Distance 100, the speed is 20; at distances[0] the
    /// boost flies at minimumSpeed.
    /// </summary>
    float Speed { get { return Distance * minimumSpeed / distances[0]; } }


    public void Active(int level)
    {
        this.level = level - 1;
        initPosition = Character.Instance.myTransform.position.x;
        Character.Instance.CometMode = true;
        gameObject.SetActiveRecursively(true);
        boostState = BoostState.UP;

        Character.Instance.GetComponent<CharacterController>().enabled = false;
        Character.Instance.mode = Character.Mode.StartingBoost;
    }

    public void Desactive()
    {
        Character.Instance.CometMode = false;
        gameObject.SetActiveRecursively(false);
        Character.Instance.controller.enabled = true;
        Character.Instance.mode = Character.Mode.Running;

        Running.Instance.UpdateAnimation();
    }

    void Update()
    {
        if (Character.Instance.mode != Character.Mode.StartingBoost)
            return;

        switch (boostState)
        {
            case BoostState.UP:
                MoveUp();
                MoveUpTrigger();
                break;
            case BoostState.DOWN:
                MoveDown();
                MoveDownTrigger();
                break;
        }
    }

    void MoveUp()
    {
        Vector3 toPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height * 0.8f, CameraRunning.Instance.distance));
        GoToPosition(toPosition);
    }

    void MoveUpTrigger()
    {
        // Measured from the boost start x, so descent begins once the current platform begins
        // Distance ahead of it.
        float distance = PlatformController.CurrentPlatform.WorldBegin().x - initPosition;

        if (distance >= Distance)
        {
            CalcLandingPosition();
            boostState = BoostState.DOWN;
        }
    }

    void CalcLandingPosition()
    {
        landingCollider = PlatformController.CurrentPlatform.GetComponentInChildren<MeshCollider>();
        landingPosition = PlatformController.CurrentPlatform.WorldBegin();
        landingPosition.y += PlatformController.CurrentPlatform.Width() * 0.05f;
    }

    void MoveDown()
    {
        bool isToGo = false;

        // Past the landing x the current platform may have changed, so the point is recomputed
        // from it.
        if (Character.Instance.myTransform.position.x > landingPosition.x)
            CalcLandingPosition();

        RaycastHit hit;
        // The descent is taken only when the line to the landing point is clear or first hits the
        // platform's own mesh collider. Otherwise the character keeps climbing toward the upper
        // screen point.
        if (Physics.Linecast(Character.Instance.myTransform.position, landingPosition, out hit))
        {
            if (hit.collider == landingCollider)
                isToGo = true;
        }
        else
        {
            isToGo = true;
        }

        if (isToGo)
        {
            GoToPosition(landingPosition);
        }
        else
        {
            Debug.Log(landingCollider);
            Vector3 toPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height * 0.8f, CameraRunning.Instance.distance));
            GoToPosition(toPosition);
        }
    }

    void OnDrawGizmos()
    {
        if (landingPosition != Vector3.zero)
        {
            Gizmos.DrawLine(Character.Instance.myTransform.position, landingPosition);
        }
    }

    void MoveDownTrigger()
    {
        if (Vector3.Distance(Character.Instance.myTransform.position, landingPosition) < 2f)
            Desactive();
    }

    void GoToPosition(Vector3 toPosition)
    {
        // Flight stays in the z = 0 plane, and each frame moves Speed times deltaTime along the
        // unit direction, regardless of the remaining distance.
        toPosition.z = 0f;
        Vector3 currentPosition = Character.Instance.myTransform.position;
        Vector3 direction = toPosition - currentPosition;
        direction.Normalize();

        Character.Instance.myTransform.position += direction * Time.deltaTime * Speed;
    }
}
