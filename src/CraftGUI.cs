using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Craft screen: the current page's recipes, six a page, and the inventory.
/// </summary>
public class CraftGUI : Gui {

	public int current_page = 1;
	public Text recipes_text, inventory_text;

	public void loadPage (int page) {
		current_page = page;
		List<string> recipes = MainActivity.getInstance ().craft_recipes;
		string text = "";
		for (int i = (page - 1) * 6; i < page * 6 && i < recipes.Count; i++) {
			text += recipes[i] + "\n";
		}
		recipes_text.text = text;
	}

	public void UpdateInventory () {
		string text = "";
		foreach (KeyValuePair<string, int> item in MainActivity.getInstance ().objects) {
			text += item.Key + " " + item.Value + "\n";
		}
		inventory_text.text = text;
	}
}
