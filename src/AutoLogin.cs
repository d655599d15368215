/*
 * Signs the player in to GameSparks once the service is available, giving up after timeout
 * seconds. Without a stored user name it first authenticates the device and registers a generated
 * password to obtain one. Every path then ends with name-and-password authentication and a
 * LOGIN_BONUS event before the success action, and any failed step or timeout calls the fail
 * action.
 */
using UnityEngine;
using GameSparks.Api.Messages;
using System.Collections;
using System.Collections.Generic;
using System;

public class AutoLogin : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake and read by the static Authenticate, so Authenticate must not be called before
	/// an AutoLogin has run Awake.
	/// </summary>
	static AutoLogin _instance;

	void Awake()
	{
		_instance = this;
	}
	
	public float timeout = 15;

	public static void Authenticate(Action successAction, Action failAction)
	{
		if (GameSparks.Core.GS.Available)
		{
			_instance._Login(successAction, failAction);
		}
		else
		{
			_instance.StartCoroutine(_instance.LoginWhenAvailable(successAction, failAction));
		}
	}

	IEnumerator LoginWhenAvailable(Action successAction, Action failAction)
	{
		float time = timeout;
		// Counts the timeout down by frame time and checks availability once per frame. Running
		// out calls only the fail action, and no login is tried.
		while(!GameSparks.Core.GS.Available)
		{
			time -= Time.deltaTime;
			if (time <= 0f)
			{
				if(failAction != null) failAction();
				yield break;
			}
			yield return null;
		}
				
		_Login(successAction, failAction);
	}

	void _Login(Action successAction, Action failAction)
	{
		if (string.IsNullOrEmpty(Game.UserName))
		{
			GameClient.RequestDeviceAuthentication((deviceAuthResponse) =>
			{
				// The password is stored before the event is sent. If the event fails, the name
				// stays empty, so a later call repeats this path and makes a new password.
				Game.Password = RandomString(8);
				string eventKey = "GENERATE_USERNAME";
				var eventAttribute = new GameSparks.Core.GSRequestData();
				eventAttribute.AddString("Password", Game.Password);
				GameClient.SendEventRequest(eventKey,"SC_REQ_DATA",eventAttribute,(generateUsernameResponse) =>
				{
					Game.UserName = generateUsernameResponse.ScriptData.GetString("UserName").ToString();
					_RequestAuthentication(successAction, failAction);
				},
				(errorResponse) =>
				{
					if(failAction != null) failAction();
				}, true);

			}, (errorResponse) => 
			{
				if(failAction != null) failAction();
			});
		}
		else
		{
			_RequestAuthentication(successAction, failAction);
		}
	}

	void _RequestAuthentication(Action successAction, Action failAction)
	{
		GameClient.RequestAuthentication(Game.UserName, Game.Password, (response) =>
		{
			StaticValues._displayName = response.DisplayName;
			//Login Bonus
			_LoginBonus(successAction, failAction);
		},
		(errorResponse) =>
		{
			if(failAction != null) failAction();
		});
	}

	public static void _LoginBonus(Action successAction, Action failAction)
	{
		string eventKey = "LOGIN_BONUS";
		GameClient.SendEventRequest(eventKey,(response) =>
		{
			if(successAction != null) successAction();
		},
		(errorResponse) =>
		{
			if(failAction != null) failAction();
		}, true);
	}

	string RandomString(int size)
	{
		var chars = "abcdefghijklmnopqrstuvwxyz0123456789";
		
		var charArr = new char[8];
		var random = new System.Security.Cryptography.RNGCryptoServiceProvider();
		var buffer = new byte[1];
		// Bytes at or above limit are drawn again so that every character is equally likely. With
		// 36 characters, limit is 256 - 4 = 252, and 252 values map exactly 7 times onto each
		// character.
		int limit = 256 - 256 % chars.Length;
		
		for (int i = 0; i < size; i++)
		{
			do
			{
				random.GetBytes(buffer);
			}
			while (buffer[0] >= limit);
			charArr[i] = chars[buffer[0] % chars.Length];
		}
		return new String(charArr);
	}
}
