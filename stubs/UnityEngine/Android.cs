// Stand-in for Unity's Android bridge and Handheld movie call: records each request, answers nothing (never paid).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		public static List<string> calls = new List<string>();
		public string className;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		/// <summary>
		/// Only records the call text in calls, whereas Unity invokes the Java method.
		/// </summary>
		public void Call (string methodName, params object[] args) { calls.Add(className + "." + methodName + "(" + string.Join(",", args) + ")"); }

		public T GetStatic<T> (string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) { }
	}

	public enum FullScreenMovieControlMode { Hidden = 3 }
	public enum FullScreenMovieScalingMode { AspectFill = 2 }

	public static class Handheld {
		public static string playedMovie;

		public static void PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { playedMovie = path; }
	}
}
