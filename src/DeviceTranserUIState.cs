using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;

/// <summary>
/// This simple UI state sends the transfer code entered by the user
/// to the backend so the account can be moved to this device
/// </summary>
public class DeviceTranserUIState : AnimatedPanel 
{
	[SerializeField] UILabel transferCodeLabel;
	
	public void DeviceTransferRequest()
	{
		// The code is sent exactly as the label shows it, so an empty label still sends a request.
		string transferCode = transferCodeLabel.text;
		GameClient.SendEventRequest(
			 "DEVICE_TRANSFER"
			,"SC_REQ_DATA"
			, new GSRequestData()
				.AddString("SC_TRANSFER_CODE", transferCode)
			, DeviceTransferResponeCallback
			, ErrorDeviceTransferResponeCallback
			, true
		);
	}
	void	DeviceTransferResponeCallback(LogEventResponse res)
	{
		Debug.LogError(res.ScriptData.GetString("UserName"));
		// On success the player goes to the main menu; the error callback leaves this screen as it
		// is.
		GameGui.instance.PushPanel("MenuUIState");
	}
	void	ErrorDeviceTransferResponeCallback(LogEventResponse res)
	{

	}
}
