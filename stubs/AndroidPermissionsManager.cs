// Stand-in for the Android permissions plug-in and the device's permission dialog. The host sets
// which permissions are granted and how the user answers the next request.
using System;
using System.Collections.Generic;

public class AndroidPermissionCallback
{
	internal Action<string> onGranted, onDenied;

	public AndroidPermissionCallback(Action<string> onGranted, Action<string> onDenied)
	{
		this.onGranted = onGranted;
		this.onDenied = onDenied;
	}
}

public static class AndroidPermissionsManager
{
	public static HashSet<string> Granted = new HashSet<string>();
	public static bool UserGrants = true;

	public static bool IsPermissionGranted(string permission) { return Granted.Contains(permission); }

	public static void RequestPermission(string[] permissions, AndroidPermissionCallback callback)
	{
		foreach(string permission in permissions)
		{
			if(UserGrants)
			{
				Granted.Add(permission);
				callback.onGranted(permission);
			}
			else
				callback.onDenied(permission);
		}
	}
}
