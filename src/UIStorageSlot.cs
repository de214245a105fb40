using UnityEngine;

/// <summary>
/// Extension of item slot that's set up to work with UIItemStorage.cs.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage, passed to both GetItem and Replace.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// Get the observed item: inventory item on the selected character, or a custom item referenced via script.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Convenience function for getting an item on this slot. Can be overwritten to specify the item's origin.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage assigned, nothing is stored and the incoming item is returned as it is.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
