using UnityEngine;

/// <summary>
/// CLASS NAME : DataManagerScript
/// 
/// DESCRIPTION : This class deals with all the saved data throughout Game lifetime.
/// - Sound and singing animation settings.
/// - High score.
/// - Instructions already shown.
/// Every value is kept in PlayerPrefs, so it outlives a scene reload.
/// </summary>
public class DataManagerScript : MonoBehaviour {

	public static DataManagerScript instance;

	void Awake () {
		instance = this;	//set in Awake, since other scripts read it from their Start
	}

	public bool getSoundValue () {
		return PlayerPrefs.GetInt("Sound", 1) == 1;	//sound is on by default
	}

	public void setSoundValue (bool value) {
		PlayerPrefs.SetInt("Sound", value ? 1 : 0);
	}

	public bool getSingingValue () {
		return PlayerPrefs.GetInt("Singing", 1) == 1;	//singing animation is on by default
	}

	public void setSingingValue (bool value) {
		PlayerPrefs.SetInt("Singing", value ? 1 : 0);
	}

	public int getHighScore () {
		return PlayerPrefs.GetInt("HighScore", 0);
	}

	public void setHighScore (int score) {
		PlayerPrefs.SetInt("HighScore", score);
	}

	public bool isInitialInstructionSHown () {
		return PlayerPrefs.GetInt("InitialInstruction", 0) == 1;
	}

	public void setInitialInstructionShown (bool value) {	//called from the game manager class
		PlayerPrefs.SetInt("InitialInstruction", value ? 1 : 0);
	}

	public bool istenMultiplierInstructionShown () {
		return PlayerPrefs.GetInt("TenMultiplierInstruction", 0) == 1;
	}

	public void settenMultiplierInstructionShown (bool value) {
		PlayerPrefs.SetInt("TenMultiplierInstruction", value ? 1 : 0);
	}

	/// <summary>
	/// Both instructions will show again
	/// </summary>
	public void resetAllInstructionData () {
		setInitialInstructionShown(false);
		settenMultiplierInstructionShown(false);
	}
}
