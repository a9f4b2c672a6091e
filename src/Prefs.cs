/*
 * Caches every save slot in an int array and mirrors each write to PlayerPrefs under a key built
 * from the slot's enum value. The first GetValue loads all slots; missing keys read as 0, and a
 * stored life count below 1 becomes 3.
 */
using UnityEngine;

public class Prefs  {
	private static bool isInitialized = false;
	private static int[] cachedValues = new int[System.Enum.GetNames(typeof(SavedataType)).Length];
	
	/*
	 * Sets the saved value.
	 */
	public static void SetValue(SavedataType saveType, int val){
		cachedValues[(int)saveType] = val;
		PlayerPrefs.SetInt(CalcString(saveType), val);
	}
	
	public static void AddValue(SavedataType saveType, int val){
		SetValue(saveType, GetValue(saveType) + val);
	}
	
	public static void SubValue(SavedataType saveType, int val){
		SetValue(saveType, GetValue(saveType) - val);
	}
	
	public static int GetValue(SavedataType saveType){
		if(!isInitialized){
			Initialize();
			isInitialized = true;
		}
		return cachedValues[(int) saveType];
	}
	
	private static void Initialize(){
		for(int i=0; i<cachedValues.Length; i++){
			cachedValues[i] = PlayerPrefs.GetInt(CalcString((SavedataType)i));
		}
		
		//default Lives value
		if(cachedValues[(int)SavedataType.PaddleLives] < 1){
			SetValue(SavedataType.PaddleLives, 3);
		}
	}
	
	public static void ResetAll(){
		for(int i=0; i<cachedValues.Length; i++){
			SetValue((SavedataType)i, 0);
		}
		PlayerPrefs.SetInt("hasBeenUsed",0);
	}
	
	private static string CalcString(SavedataType type){
		// Keys come from the enum's numeric value, so inserting or reordering SavedataType members
		// makes existing saves load into different slots.
		return "val" + ((int)type).ToString();	
	}
	
}
