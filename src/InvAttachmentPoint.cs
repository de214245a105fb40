using UnityEngine;

/// <summary>
/// Attachment point used by wearable items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to this object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab again is a no-op that returns the existing child. Null removes the
		// current child without a replacement.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Only one attached instance exists at a time; the old one is destroyed before the new
			// one is made.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;

				// Instantiate the new child
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;

				// Add this object as the parent
				Transform trans = mChild.transform;
				trans.parent = t;

				// Reset the local values to just force them to zero, the same as the prefab
				trans.localPosition = Vector3.zero;
				trans.localRotation = Quaternion.identity;
				trans.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
