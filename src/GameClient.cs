/*
 * Wraps the GameSparks SDK for the rest of the game. Request helpers build and send SDK requests,
 * then pass each response to the caller's callback and to the shared response or error handler.
 * Pushed messages reach HandleGameSparksMessageReceived, which Start registers as the SDK's
 * catch-all handler. Their "data" object is dispatched through a static table of subscribers keyed
 * by the payload's "type". Update watches GS.Available and raises OnConnected or OnDisconnected
 * when it changes. Awake sets the instance and tracing before Start registers handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameSparks.Core;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class GameClient : MonoBehaviour {
	/// <summary>
	/// Subscribers receive the "data" object of a pushed message, not the whole message.
	/// </summary>
	public delegate void EventDelegate(GSData data);
	
	
	public delegate void VoidDelegate();
	
	/// <summary>
	/// Raised from Update only when availability changes, never once per frame.
	/// </summary>
	public static event VoidDelegate OnConnected;
	public static event VoidDelegate OnDisconnected;
	
	private static GameClient _instance;
	public static GameClient instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// Authenticated and available are separate states: the SDK can be available before
	/// authentication succeeds.
	/// </summary>
	public static bool IsAuthenticated
	{
		get { return GS.Authenticated; }
	}

	public static bool IsConnected
	{
		get { return GS.Available; }
	}
	
	/// <summary>
	/// Copied into GS.TraceMessages in Awake; changing it later has no effect through this field.
	/// </summary>
	[SerializeField]
	private bool LogMessages = true;
	
	/// <summary>
	/// Seconds. Used as the Send timeout for every helper, and for log events also as the maximum
	/// queue and response times. It is a shared static, so a change affects all later requests.
	/// </summary>
	public static int Timeout = 20;
	
	/**
	 * A list of people interested in a given message they may receive
	 */
	private static Dictionary<string, List<EventDelegate>> subscriptionList = new Dictionary<string, List<EventDelegate>>();
	
	/**
	 * true if the sparks is connected, this updates in the update function, fires off the event
	 */
	private bool connected = false;
	
	
	//=====================================
	//        Unity Life Cycle
	//=====================================
	void Awake()
	{
		// Every Awake overwrites _instance, so the most recently awakened GameClient wins.
		_instance = this;
		DontDestroyOnLoad(gameObject);
		GS.TraceMessages = LogMessages;
	}
	
	void Start () {
		
		// This assignment replaces any handler set before it rather than adding to it.
		GSMessageHandler._AllMessages = HandleGameSparksMessageReceived;
		// A pushed message whose data type is "oldDevice" will call logoutGame on this instance.
		SubscribeEvent(logoutGame,"oldDevice");
	}
	
	// Update is called once per frame
	void Update () {
		// The connected field remembers the last state seen. Example: availability false, true,
		// true, false over four frames raises OnConnected on the second frame and OnDisconnected
		// on the fourth.
		if(GS.Available)
		{
			if(!connected)
			{
				connected = true;
				if(OnConnected != null)
					OnConnected();
			}
		}
		else
		{
			if(connected)
			{
				connected = false;
				if(OnDisconnected != null)
					OnDisconnected();
			}
		}
		
	}
	
	//======================================
	//     Event Fixtures
	//======================================


	public static void ChangeUserDisplayNameRequestClient(string displayName, Action<ChangeUserDetailsResponse> responseCallback, Action<ChangeUserDetailsResponse> errorResponseCallback)
	{
		
		ChangeUserDetailsRequest ChangeUserDisplayName = new ChangeUserDetailsRequest();
		ChangeUserDisplayName.SetDisplayName(displayName);
		// In each helper the caller's callback runs first, then the shared handler; a null
		// callback is skipped.
		ChangeUserDisplayName.Send((ChangeUserDetailsResponse responseMsg) => 
		{
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
			(ChangeUserDetailsResponse errorResponseMsg) => 
		{
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);
	}

	/// <summary>
	/// Sends the user name and the new password in one details request.
	/// </summary>
	public static void ChangeUserDetailsRequestClient(string username, string password, Action<ChangeUserDetailsResponse> responseCallback, Action<ChangeUserDetailsResponse> errorResponseCallback)
	{
		
		ChangeUserDetailsRequest changeUserDetailsRequest = new ChangeUserDetailsRequest();
		changeUserDetailsRequest.SetUserName(username);
		changeUserDetailsRequest.SetNewPassword(password);
		changeUserDetailsRequest.Send((ChangeUserDetailsResponse responseMsg) => 
		{
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
			(ChangeUserDetailsResponse errorResponseMsg) => 
		{
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);

	}
	public static void RequestDeviceAuthentication(Action<AuthenticationResponse> responseCallback, Action<AuthenticationResponse> errorResponseCallback)
	{
		
		DeviceAuthenticationRequest deviceAuthenticationRequest = new DeviceAuthenticationRequest();
		// Carries no credentials, unlike RequestAuthentication.
		deviceAuthenticationRequest.Send((AuthenticationResponse responseMsg) => 
		{
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
			(AuthenticationResponse errorResponseMsg) => 
		{
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);

	}

	public static void RequestAuthentication(string username, string password, Action<AuthenticationResponse> responseCallback, Action<AuthenticationResponse> errorResponseCallback)
	{
		
		AuthenticationRequest authenticationRequest = new AuthenticationRequest();
		authenticationRequest.SetUserName(username);
		authenticationRequest.SetPassword(password);
		authenticationRequest.Send((AuthenticationResponse responseMsg) => 
		{
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
			(AuthenticationResponse errorResponseMsg) => 
		{
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);

	}
	
	
	/// <summary>
	/// Only the shared handlers see the result; no busy panel is shown.
	/// </summary>
	public static void SendEventRequest(string eventName)
	{
		LogEventRequest request = new LogEventRequest();
		request.SetMaxQueueTimeInSeconds(Timeout);
		request.SetMaxResponseTimeInSeconds(Timeout);
		
		// Set request key
		request.SetEventKey(eventName);
		
		// Send request
		request.Send(HandleEventRequestResponse, HandleEventRequestError, Timeout);
	}

	public static void SendEventRequest(string eventName, Action<LogEventResponse> responseCallback, Action<LogEventResponse> errorResponseCallback, bool block = true)
	{

		LogEventRequest request = new LogEventRequest();
		request.SetEventKey(eventName);
		request.SetMaxQueueTimeInSeconds(Timeout);
		request.SetMaxResponseTimeInSeconds(Timeout);
		
		request.Send((LogEventResponse responseMsg) => 
		{
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
		(LogEventResponse errorResponseMsg) => 
		{
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);
	}


	public static void SendEventRequest(string eventName, string attribute, GSRequestData data, Action<LogEventResponse> responseCallback, Action<LogEventResponse> errorResponseCallback, bool block = true)
	{

		LogEventRequest request = new LogEventRequest();
		request.SetEventKey(eventName);
		request.SetMaxQueueTimeInSeconds(Timeout);
		request.SetMaxResponseTimeInSeconds(Timeout);
		// The attribute is attached only when it has a name and data is not null; otherwise the
		// event is sent without it.
		if(!String.IsNullOrEmpty(attribute) && data != null) request.SetEventAttribute(attribute, data);
		
		// The panel is blocked before sending and unblocked first in both the success and error
		// callbacks, so it is released whichever way the request ends.
		if(block) BusyPanel.Block();

		request.Send((LogEventResponse responseMsg) => 
		{
			if(block) BusyPanel.Unblock();
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
		(LogEventResponse errorResponseMsg) => 
		{
			if(block) BusyPanel.Unblock();
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);
	}


	
	public static void SendEventRequest(string eventName, string attribute, int data, Action<LogEventResponse> responseCallback, Action<LogEventResponse> errorResponseCallback, bool block = true)
	{
		
		LogEventRequest request = new LogEventRequest();
		request.SetEventKey(eventName);
		request.SetMaxQueueTimeInSeconds(Timeout);
		request.SetMaxResponseTimeInSeconds(Timeout);
		// Only the attribute name is checked here, since an int cannot be null.
		if(!String.IsNullOrEmpty(attribute)) request.SetEventAttribute(attribute, data);
		
		if(block) BusyPanel.Block();
		
		request.Send((LogEventResponse responseMsg) => 
		             {
			if(block) BusyPanel.Unblock();
			if(responseCallback != null) responseCallback(responseMsg);
			HandleEventRequestResponse(responseMsg);
		}, 
		             (LogEventResponse errorResponseMsg) => 
		             {
			if(block) BusyPanel.Unblock();
			if(errorResponseCallback != null) errorResponseCallback(errorResponseMsg);
			HandleEventRequestError(errorResponseMsg);
		}, Timeout);
	}

	/// <summary>
	/// Unlike the other overloads, block defaults to false here. It forwards null callbacks, so
	/// only the shared handlers run.
	/// </summary>
	public static void SendEventRequest(string eventName, string attribute, GSRequestData data, bool block = false)
	{
		SendEventRequest(eventName, attribute, data, null, null, block);
	}
	


	private static void HandleEventRequestResponse(GSTypedResponse response)
	{
	}
	
	private static void HandleEventRequestError(GSTypedResponse response)
	{
		// Only errors whose "@class" is "ClientError" are logged, as timeouts; other errors pass
		// silently.
		string messageClass = response.BaseData.GetString("@class");
		if(messageClass.Equals("ClientError"))
		{
			Debug.LogError("[GameClient]: Client Error! MSG Timeout. " + response.JSONString);
		}
	}
	
	
	/// <summary>
	/// Clears every saved preference and destroys every GameObject found, including persistent ones
	/// like this client, then loads the "Splash" scene.
	/// </summary>
	private static void ResetAll()
	{
		PlayerPrefs.DeleteAll();
		var objectsList = GameObject.FindObjectsOfType<GameObject>();
		foreach(var go in objectsList)
			GameObject.Destroy(go);
		Application.LoadLevel("Splash");
	}
	
	/// <summary>
	/// The list for a message is created on first use. Adding the same delegate twice makes it run
	/// twice per message.
	/// </summary>
	public static void SubscribeEvent(EventDelegate subscriber, string message)
	{
		if(!subscriptionList.ContainsKey(message))
			subscriptionList[message] = new List<EventDelegate>();
		
		var eventList = subscriptionList[message];
		eventList.Add(subscriber);
	}
	
	public static void UnsubscribeEvent(EventDelegate subscriber, string message)
	{
		// An empty list is created even when unsubscribing, so later lookups always find a list.
		// List.Remove drops only the first matching entry.
		if(!subscriptionList.ContainsKey(message))
			subscriptionList[message] = new List<EventDelegate>();
		
		var eventList = subscriptionList[message];
		eventList.Remove(subscriber);
	}
	
	/// <summary>
	/// Handles the game sparks message received.
	/// NOTE: This gets registered with the Game Sparks Message Handler in Start.
	/// </summary>
	/// <param name="message">Message.</param>
	private void HandleGameSparksMessageReceived(GSMessage message)
	{
		
		// The payload must sit under "data"; messages without it are logged and dropped.
		GSData data = message.BaseData.GetObject("data");
		if(data == null)
		{
			Debug.LogWarning("Message script data is null");
			Debug.LogWarning("MSG:" + message.JSONString);
			return;
		}
		
		string messageType = data.GetString("type");
		if(string.IsNullOrEmpty(messageType))
		{
			Debug.LogError("[GameClient]: Got messsage without a type! I Don't know what to do with this!");
			Debug.LogError("[GameClient]: " + message.JSONString);
			return;
		}
		
		
		// ForwardMessage repeats the type check, so it also guards direct calls.
		ForwardMessage(data);
		
	}
	/// <summary>
	/// Saves the password and user name before DeleteAll and restores them afterwards, so only
	/// those two and "hasPlayed" survive. Gems, options and other PlayerPrefs-backed values in Game
	/// are wiped. The title panel is pushed before the wipe.
	/// </summary>
	void logoutGame(GSData data){
		string pass = Game.Password;
		string name = Game.UserName;

		GameGui.instance.PushPanel("TitleUIState");
		
		PlayerPrefs.DeleteAll();
		Game.Password = pass;
		Game.UserName = name;
		PlayerPrefs.SetInt("hasPlayed",1);

		Debug.LogError("name " + Game.UserName);

	}
	/**
	 * Gets the message type out of the data payload and Firest a callback to
	 * managers that may be interested
	 */
	private static void ForwardMessage(GSData data)
	{
		if(data == null) return;
		
		string messageType = data.GetString("type");
		if(string.IsNullOrEmpty(messageType))
		{
			Debug.LogError("[GameClient]: Cannot forward message without type");
			return;
		}
		
		
		// Ensures a list exists, so a type with no subscribers loops over an empty list.
		if(!subscriptionList.ContainsKey(messageType))
			subscriptionList[messageType] = new List<EventDelegate>();
		
		var eventList = subscriptionList[messageType];
		
		// Subscribers run in the order they subscribed; null entries are skipped.
		foreach(EventDelegate e in eventList)
		{
			if(e != null)
				e(data);
		}
	}
}
