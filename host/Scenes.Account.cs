/*
 * Wires the Start scene's account panels. Each panel is looked up by name and cast to its script
 * type, so a panel of another type throws InvalidCastException. Buttons are bound to the panel's
 * own methods. Text fields are built by AccountInput, whose returned label is then stored in the
 * panel's label field. The same label is shared by that field and the field's UIInput.
 */
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// The Start scene's account panels: login options, load data, transfer data, transfer by code, reset.
		static partial void WireAccount(SceneLoader s, GameGui gui, GameObject game)
		{
			((ConfirmDisplayNameUIState)gui.GetPanel("ConfirmDisplayNameUIState")).errorContent = "This name cannot be used.";
			LoginOptionsUIState options = (LoginOptionsUIState)gui.GetPanel("LoginOptionsUIState");
			SceneLoader.Button(options.gameObject, "LoadData", options.LoadData);
			SceneLoader.Button(options.gameObject, "NewAccount", options.CreateNewAccount);
			SceneLoader.Button(options.gameObject, "Cancel", options.Cancel);
			LoadDataUIState load = (LoadDataUIState)gui.GetPanel("LoadDataUIState");
			SceneLoader.Set(load, "userNameLabel", AccountInput(load.gameObject, "userName"));
			SceneLoader.Set(load, "passwordLabel", AccountInput(load.gameObject, "password"));
			SceneLoader.Button(load.gameObject, "Login", load.Login);
			SceneLoader.Button(load.gameObject, "Back", load.PopSelf);
			TransferDataUIState transfer = (TransferDataUIState)gui.GetPanel("TransferDataUIState");
			// These hold localisation keys, not labels.
			SceneLoader.Set(transfer, "UserIDLabelKey", "txt_user_id");
			SceneLoader.Set(transfer, "UserPasswordLabelKey", "txt_user_password");
			SceneLoader.Button(transfer.gameObject, "Back", transfer.PopSelf);
			DeviceTranserUIState code = (DeviceTranserUIState)gui.GetPanel("DeviceTranserUIState");
			SceneLoader.Set(code, "transferCodeLabel", AccountInput(code.gameObject, "transferCode"));
			SceneLoader.Button(code.gameObject, "Send", code.DeviceTransferRequest);
			OptionsUIState reset = (OptionsUIState)gui.GetPanel("OptionsUIState");
			SceneLoader.Button(reset.gameObject, "ResetData", reset.ResetData);
		}

		/// <summary>
		/// A text field: a UIInput showing its text on the returned label.
		/// </summary>
		static UILabel AccountInput(GameObject panel, string name)
		{
			UIInput input = SceneLoader.Child(panel, name, true, typeof(UIInput)).GetComponent<UIInput>();
			// The assignment expression yields the label just made. The caller's panel field and
			// input.label therefore point at one UILabel, the one that shows what is typed.
			return input.label = SceneLoader.Child(input.gameObject, "label", true, typeof(UILabel)).GetComponent<UILabel>();
		}
	}
}
