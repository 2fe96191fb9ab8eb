/*
 * Holds the counts of objects by name and the unlocked recipe names. getInstance returns the last
 * instance whose Awake ran, and null before any has.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state: the objects held and the craft recipes unlocked.
/// </summary>
public class MainActivity : MonoBehaviour {

	private static MainActivity instance;
	public Dictionary<string, int> objects = new Dictionary<string, int> ();
	public List<string> craft_recipes = new List<string> ();

	void Awake () {
		instance = this;
	}

	public static MainActivity getInstance () {
		return instance;
	}

	public int getNumObject (string name) {
		return objects.ContainsKey (name) ? objects[name] : 0;
	}

	public void setNumObject (string name, int num) {
		objects[name] = num;
	}

	public void addNumObject (string name, int num, bool save) {
		// Unknown names count as 0, so adding 5 to a new name stores 5; with save the sum is also
		// written to PlayerPrefs under that name.
		setNumObject (name, getNumObject (name) + num);
		if (save) {
			AppPlayerPrefs.recordValue (name, getNumObject (name).ToString (), AppPlayerPrefs.PARAM_TYPE.INT);
		}
	}

	public void enableCraftRecipe (string name) {
		if (!craft_recipes.Contains (name)) {
			craft_recipes.Add (name);
		}
	}
}
