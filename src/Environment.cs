using UnityEngine;

/// <summary>
/// Things the platform controller puts on its platforms (index into PlatformController.stuff).
/// </summary>
public static class Environment
{
	public enum Stuff { Enemy }
}
