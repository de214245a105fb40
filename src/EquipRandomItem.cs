using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attach to a button to randomly generate a new equipment item for the character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Only the first database is used; an empty item list does nothing.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxRandomQuality = 12;

		int id = Random.Range(0, items.Count);
		InvBaseItem itm = items[id];

		InvGameItem item = new InvGameItem(id, itm);
		// Integer Random.Range excludes the maximum, so the quality is 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxRandomQuality);
		item.itemLevel = NGUITools.RandomRange(itm.minItemLevel, itm.maxItemLevel);
		equipment.Equip(item);
	}
}
