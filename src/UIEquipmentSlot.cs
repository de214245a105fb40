using UnityEngine;

/// <summary>
/// A derivative from the item slot -- draws an item from the specified equipment instance and slot. Used in the DressUI example.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// With no equipment assigned, the slot shows nothing.
	/// </summary>
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Convenience function for getting an item on this slot. Can be overwritten to specify the item's origin.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, nothing is stored and the item is handed back unchanged.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
