using UnityEngine;

/// <summary>
/// Attach to a newly created object in order to assign it a random item on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// Unknown IDs only log a warning. The component removes itself after one run, even when
		// the list is empty.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int maxRandomQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(itemID, bi);
					// Random.Range with ints excludes the upper bound, so the quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxRandomQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}
