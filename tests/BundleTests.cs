/*
 * Exercises the bundle bookkeeping, the loaders, debug logging and the inventory components
 * directly, mostly from scene 3. Assert.False on a bundle or GameObject uses the Object truth
 * test, so it checks that the thing was unloaded or destroyed. The loader test reads .unity3d
 * files from Engine.DataPath and shows that a failed load is not remembered. The inventory test
 * builds a database, a girl with two attachment points and several UI slots. It then moves one hat
 * between the equipment, the dragged-item holder and storage.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BundleTests
{
	[Fact]
	public void ClothingBundlesAreKeptOnceAndUnloaded()
	{
		Play.Start(3);
		ClothingResManager manager = ClothingResManager.GetInit();
		AssetBundle a = new AssetBundle(), b = new AssetBundle(), c = new AssetBundle();
		Assert.True(manager.AddAssetBundleInfo(1, new S_AssetBundleInfo { ab_0 = a, ab_1 = b }));
		// A second entry under an id that is already held is refused, and the first entry's
		// bundles are kept.
		Assert.False(manager.AddAssetBundleInfo(1, new S_AssetBundleInfo { ab_0 = c }));
		Assert.Same(a, manager.GetAssetBundleInfo(1).ab_0);
		// An id never added still gives back an entry, whose ab_0 tests false.
		Assert.False(manager.GetAssetBundleInfo(2).ab_0);

		// A delete unloads every bundle in the entry; a second delete finds nothing and returns
		// false.
		Assert.True(manager.DelAssetBundleInfo(1));
		Assert.False(a);
		Assert.False(b);
		Assert.False(manager.DelAssetBundleInfo(1));

		manager.AddAssetBundleInfo(3, new S_AssetBundleInfo { ab_0 = c });
		// Clearing with true unloads the bundles and also forgets the id.
		manager.ClearAllAssetBundle(true);
		Assert.False(c);
		Assert.False(manager.GetAssetBundleInfo(3).ab_0);
	}

	[Fact]
	public void TheLoadersHandOverWhatThePatchedBundlesHold()
	{
		Play.Start(1);
		// The loads begin only after the start at scene 1 has moved on to scene 3.
		Play.Until(() => Engine.LoadedLevel == 3);
		DownloadManager loader = DownloadManager.GetInit();
		UIAtlas atlas = null;
		List<GameObject> girls = new List<GameObject>();
		TextAsset offset = null;
		loader.LoadAtlas("atlas_clothing", a => atlas = a);
		loader.LoadGameObject("npc_girl", girls.Add);
		loader.LoadTextAsset("offset_10001", t => offset = t);
		Play.Until(() => atlas != null && girls.Count == 1 && offset != null);
		Assert.Equal("npc-girl", girls[0].GetComponent<UISprite>().spriteName);
		Assert.Equal("0 0 128 256\n0 0 64 64", offset.text);

		// A second load of the same name answers at once, with no frames run, and hands back the
		// same GameObject.
		loader.LoadGameObject("npc_girl", girls.Add);
		Assert.Same(girls[0], girls[1]);

		loader.LoadGameObject("missing", girls.Add);
		loader.LoadAtlas("missing", a => girls.Add(null));
		loader.LoadTextAsset("missing", t => girls.Add(null));
		// Each load of a missing file logs its error and calls nobody back.
		Play.Until(() => Engine.Log.Count(l => l.Contains("missing.unity3d")) == 3);
		// A further second of frames shows that no late callback follows the errors.
		Play.Frames(1f);
		Assert.Equal(2, girls.Count);
		// Once the file exists the same name loads, so the earlier failure was not cached.
		System.IO.File.Copy(System.IO.Path.Combine(Engine.DataPath, "npc_girl.unity3d"), System.IO.Path.Combine(Engine.DataPath, "missing.unity3d"));
		loader.LoadGameObject("missing", girls.Add);
		Play.Until(() => girls.Count == 3);
	}

	[Fact]
	public void DebugLogPrintsOnlyWhileEnabled()
	{
		Play.Start(3);
		DebugLogManager.Log("hidden");
		DebugLogManager.EnableLog = true;
		DebugLogManager.Log("shown");
		DebugLogManager.LogError("broken");
		DebugLogManager.LogWarning("careful");
		DebugLogManager.EnableLog = false;
		// Errors are hidden too while logging is off.
		DebugLogManager.LogError("hidden");
		Assert.DoesNotContain("hidden", Engine.Log);
		Assert.DoesNotContain("Error: hidden", Engine.Log);
		Assert.Contains("shown", Engine.Log);
		Assert.Contains("Error: broken", Engine.Log);
		Assert.Contains("Warning: careful", Engine.Log);
	}

	[Fact]
	public void TheInventoryExamples()
	{
		Play.Start(3);
		GameObject db = new GameObject("Database");
		InvBaseItem hat = new InvBaseItem { id = 1, name = "草帽", slot = InvBaseItem.Slot.Head, attachment = new GameObject("HatModel") };
		db.AddComponent<InvDatabase>().items.AddRange(new[] { hat, new InvBaseItem { id = 2, slot = InvBaseItem.Slot.Head } });

		GameObject girl = new GameObject("Girl");
		// Id 99 is in no database, so it is skipped with a warning while id 1 is equipped. After
		// one frame, EquipItems has added InvEquipment and removed itself.
		girl.AddComponent<EquipItems>().itemIDs = new[] { 1, 99 };
		InvAttachmentPoint head = new GameObject("Head").AddComponent<InvAttachmentPoint>(), hand = new GameObject("Hand").AddComponent<InvAttachmentPoint>();
		head.slot = InvBaseItem.Slot.Head;
		hand.slot = InvBaseItem.Slot.Hands;
		// The chained assignment parents both points to the girl. The hat model's clone lands
		// under the point whose slot is Head.
		head.transform.parent = hand.transform.parent = girl.transform;
		Play.Frames(0.1f);
		InvEquipment equipment = girl.GetComponent<InvEquipment>();
		Assert.Same(hat, equipment.GetItem(InvBaseItem.Slot.Head).baseItem);
		Assert.Same(head.transform, Assert.Single(Engine.Objects, g => g.name == "HatModel(Clone)").transform.parent);
		Assert.Contains("Warning: Can't resolve the item ID of 99", Engine.Log);
		Assert.Null(girl.GetComponent<EquipItems>());

		GameObject button = new GameObject("Random");
		button.AddComponent<EquipRandomItem>().equipment = equipment;
		InvGameItem before = equipment.GetItem(InvBaseItem.Slot.Head);
		button.SendMessage("OnClick");
		// The random pick puts a new item instance in the head slot.
		Assert.NotSame(before, equipment.GetItem(InvBaseItem.Slot.Head));

		UIEquipmentSlot slot = new GameObject("Slot").AddComponent<UIEquipmentSlot>();
		slot.slot = InvBaseItem.Slot.Head;
		InvGameItem held = UIItemSlot.draggedItem = new InvGameItem(9, hat);
		// Without equipment, the slot ignores the click and the dragged item stays.
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(held, UIItemSlot.draggedItem);
		slot.equipment = equipment;
		slot.label = new GameObject("SlotLabel").AddComponent<UILabel>();
		InvGameItem worn = equipment.GetItem(InvBaseItem.Slot.Head);
		// With equipment, a click swaps: the held item is worn and the worn one becomes the
		// dragged item. The label and the model follow one frame later.
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(held, equipment.GetItem(InvBaseItem.Slot.Head));
		Assert.Same(worn, UIItemSlot.draggedItem);
		Play.Frames(0.1f);
		Assert.Equal("草帽", slot.label.text);
		Assert.Same(head.transform, GameObject.Find("HatModel(Clone)").transform.parent);

		UIStorageSlot place = new GameObject("Place").AddComponent<UIStorageSlot>();
		place.slot = 2;
		// A storage slot with no storage leaves the dragged item alone. With one, it stores the
		// item at index 2 and empties the hand.
		place.gameObject.SendMessage("OnClick");
		Assert.Same(worn, UIItemSlot.draggedItem);
		place.storage = new GameObject("Bag").AddComponent<UIItemStorage>();
		place.gameObject.SendMessage("OnClick");
		Assert.Same(worn, place.storage.GetItem(2));
		Assert.Null(UIItemSlot.draggedItem);

		// Taking the item out through the slot empties the label and the attachment point.
		slot.gameObject.SendMessage("OnClick");
		Play.Frames(0.1f);
		Assert.Same(held, UIItemSlot.draggedItem);
		Assert.Equal("", slot.label.text);
		Assert.Null(GameObject.Find("HatModel(Clone)"));

		InvAttachmentPoint point = new GameObject("Hand").AddComponent<InvAttachmentPoint>();
		GameObject sword = new GameObject("Sword");
		// Attach clones the prefab under the point. Attaching the same prefab again returns the
		// existing child, and attaching null returns a false value and destroys that child.
		GameObject child = point.Attach(sword);
		Assert.Same(point.transform, child.transform.parent);
		Assert.Same(child, point.Attach(sword));
		Assert.False(point.Attach(null));
		Assert.False(child);
	}
}
