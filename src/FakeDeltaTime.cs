/*
 * Measures frame time with the real-time clock, which keeps advancing when game time is scaled,
 * and uses that clock to run delayed or repeating calls to other behaviours by method name. A
 * single persistent instance, found lazily or set in Awake, holds the pending requests. Each
 * frame, Update computes the delta and fires any requests that are due.
 */
using UnityEngine;
using System.Collections.Generic;

public class FakeDeltaTime : MonoBehaviour {

	private static FakeDeltaTime instance;
	
	private float lastTime;
	private float deltaTime;
	
	public List<InvokeRequest> invokes;

    public static FakeDeltaTime Instance
    {
        get
        {
            if (!instance)
                instance = (FakeDeltaTime)FindObjectOfType(typeof(FakeDeltaTime));

            return instance;
        }
    }

    public static float DeltaTime
    {
        get
        {
			// Returns zero when no instance exists, so callers need no null check.
			if(Instance == null) return 0;
            return Instance.deltaTime;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        instance = this;

        invokes = new List<InvokeRequest>();
    }

    private void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        // On the first frame this measures from Start.
        deltaTime = Time.realtimeSinceStartup - lastTime;
        lastTime = Time.realtimeSinceStartup;

		for(int i=0; i<invokes.Count; i++) {
			InvokeRequest request = invokes[i];
			
			// The comparison is strict: a 2-second request made at 10.0 fires on the first frame
			// after 12.0.
			if(Time.realtimeSinceStartup - request.initTime > request.time) {
				// If the target was destroyed the call is skipped, but the request is still
				// removed or rescheduled.
				if(request.objRequest) {
					request.objRequest.Invoke(request.methodName, 0);
				}
				
				if(!request.repeating) {
					invokes.RemoveAt(i);
					// Steps back so the element shifted into slot i is not skipped.
					i--;
				} else {
					// Rescheduling from now, not from the due time, lets each late frame's delay
					// add up.
					request.initTime = Time.realtimeSinceStartup;
				}
			}
		}	
    }

	#region Invoke Methods

	public class InvokeRequest {
		public string methodName;
		public MonoBehaviour objRequest;
		public bool repeating;
		public float time;
		public float initTime;
	}
	
	protected static void InitInvoke(MonoBehaviour objRequest, string methodName, float time, bool repeating) {
		InvokeRequest request = new InvokeRequest();
		request.methodName = methodName;
		request.objRequest = objRequest;
		request.time = time;
		request.repeating = repeating;
		request.initTime = Time.realtimeSinceStartup;
		Instance.invokes.Add(request);
	}

	public static void Invoke(MonoBehaviour objRequest, string methodName, float time) {
		InitInvoke(objRequest, methodName, time, false);
	}

	public static void InvokeRepeating(MonoBehaviour objRequest, string methodName, float time) {
		InitInvoke(objRequest, methodName, time, true);
	}

	#endregion
}
