// Stand-in for NGUI, the bought UI package: the widgets and inventory classes that this project's
// scripts call, written from those callers. Compiled into the game's assembly, as Unity compiles
// plug-in sources. Nothing is drawn; the host prints the labels and sprites.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A tappable widget; this project adds SetUpEvent to it (src/UIButtonEvent.cs).</summary>
public partial class UIButton : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName = string.Empty;
	public float alpha = 1f;
	public int width;
}

public static class NGUITools
{
	/// <summary>An int from min to max, both included.</summary>
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public class InvBaseItem
{
	public enum Slot { None, Head, Body, Hands, Legs, Feet, Trinket }

	public int id;
	public string name = string.Empty;
	public Slot slot;
	/// <summary>The prefab put on the character's attachment point for the slot.</summary>
	public GameObject attachment;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}

/// <summary>The item lists of the scene; every enabled database is in list.</summary>
public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>What a character wears: one item a slot.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }

	/// <summary>Puts the item in the slot, and its prefab on the slot's attachment points; hands back what was there.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }
}

/// <summary>A bag of items, one a place.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		return previous;
	}
}

/// <summary>A place that shows an item; a tap swaps it with the item that the pointer holds.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem draggedItem;
	/// <summary>Shows the observed item's name.</summary>
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { draggedItem = Replace(draggedItem); }

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.baseItem.name : string.Empty;
	}
}
