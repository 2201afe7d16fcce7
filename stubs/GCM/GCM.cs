// Stand-in for the GCM push plug-in: registration gives an id made from the device id and calls
// the registered callback; toasts are written to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 { }

public static class GCM
{
	static bool registered, registeredOnServer;
	static string registrationId = "";
	static Action<string> onRegistered;

	public static void Initialize() { }
	public static void SetErrorCallback(Action<string> callback) { }
	public static void SetMessageCallback(Action<Dictionary<string, object>> callback) { }
	public static void SetRegisteredCallback(Action<string> callback) { onRegistered = callback; }
	public static void SetUnregisteredCallback(Action<string> callback) { }
	public static void SetDeleteMessagesCallback(Action<int> callback) { }
	public static void ShowToast(string message) { Debug.Log("GCM toast: " + message); }
	public static bool IsRegistered() { return registered && registrationId == "gcm-" + SystemInfo.deviceUniqueIdentifier; }
	public static bool IsRegisteredOnServer() { return registeredOnServer; }
	public static void SetRegisteredOnServer(bool value) { registeredOnServer = value; }
	public static string GetRegistrationId() { return registrationId; }
	public static void Register(string[] senderIds)
	{
		registered = true;
		registrationId = "gcm-" + SystemInfo.deviceUniqueIdentifier;
		onRegistered?.Invoke(registrationId);
	}
}
