/*
 * Applies a jump preset picked through a UI label: whatsCurrentlySelected matches the label text
 * of cSelected to one of five JumpParameters fields, and onLevelStartPickShoes copies that
 * preset's four values into SROptions.Current and then into the Game engine fields.
 */
using UnityEngine;


public class onStartLevelShoes : MonoBehaviour {

	public JumpParameters UltraShoes;  
	public JumpParameters High;
	public JumpParameters Power;
	public JumpParameters Normal;
	public JumpParameters Min;
	public GameObject cSelected;


	public  onStartLevelShoes () {
	}
	
	public  void whatsCurrentlySelected () {
		 
		// Each preset accepts an English label or an alternate-language label; text that matches
		// neither leaves every setting unchanged.
		string myLabel = cSelected.GetComponent<UILabel>().text;
		if (myLabel ==  "Mimimum" || myLabel == "飛天力・雀") {
			onLevelStartPickShoes (Min);
		} else if (myLabel ==  "Normal" || myLabel == "飛天力・隼") {
			onLevelStartPickShoes (Normal);
		} else if (myLabel ==  "Power" || myLabel == "飛天力・鷹") {
			onLevelStartPickShoes (Power);
		} else if (myLabel ==  "Hi-Power" || myLabel == "飛天力・鷲") {
			onLevelStartPickShoes (High);
		} else if (myLabel ==  "UltraPower" || myLabel == "飛天力・鳳") {
			onLevelStartPickShoes (UltraShoes);
		}
		 
		 
	}

	#region Choose shoe only once 
	public  void onLevelStartPickShoes (JumpParameters shoesParameter) {
		SROptions.Current.PowerJump = shoesParameter.jumpPower;
		SROptions.Current.DrifForce = shoesParameter.driftSpeed;
		SROptions.Current.DashForce = shoesParameter.dashLength;
		SROptions.Current.GravityForce = shoesParameter.gravity;
		// The Game fields are read back from SROptions after the writes above, so both hold the
		// same four values.
		Game.JumpEngine = SROptions.Current.PowerJump;
		Game.DashLengthEngine = SROptions.Current.DashForce;
		Game.GravityEngine = SROptions.Current.GravityForce;
		Game.DriftForceEngine = SROptions.Current.DrifForce; 
	}
	#endregion

}
