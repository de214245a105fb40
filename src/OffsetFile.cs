/*
 * Holds a TextAsset on a bundle's main object, which DownloadManager.LoadTextAsset passes on.
 */
using UnityEngine;

public class OffsetFile : MonoBehaviour 
{
	public TextAsset m_Offset_File;
}
