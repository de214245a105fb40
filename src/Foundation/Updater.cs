using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Foundation;
using ECode = Foundation.EErrorCode;

namespace Foundation
{
	/// <summary>The steps of a resource update, in the order they run.</summary>
	public enum EComponentType
	{
		ECOMPONENT_TYPE_DOWNLOADER,
		ECOMPONENT_TYPE_COMPARATOR,
		ECOMPONENT_TYPE_PATCHPARSER,
		ECOMPONENT_TYPE_EXECUTOR,
		ECOMPONENT_TYPE_FINISH,
	}

	/// <summary>What made a step fail; each failing step has its own code.</summary>
	public enum EErrorCode
	{
		ECODE_NONE = 0,
		ECODE_DOWNLOAD_FAILED = 1,		// 补丁下载失败
		ECODE_MD5_MISMATCH = 2,			// 补丁MD5校验不符
		ECODE_PATCH_INVALID = 3,		// 补丁格式错误
		ECODE_WRITE_FAILED = 4,			// 文件写入失败
	}

	/// <summary>Told of each step of the update, and of its progress.</summary>
	public interface IMonitor
	{
		void NotifyStatus(EComponentType type, EErrorCode code, int param);
	}
}

// The updater's steps, which DownLoadWindow names without the namespace.

/// <summary>
/// A patch: its resource version and its files. In its file form a header line
/// "PATCH VERSION" is followed, for each file, by "FILE PATH LENGTH", a line break and the
/// file's bytes.
/// </summary>
public class PatchFileFormat
{
	public string version;
	public List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();
}

/// <summary>Downloads the patch; its progress goes to the monitor as 0 to 999 (param / 100 the tenth, param % 100 the percent).</summary>
public class PatchFileDownloader
{
	public byte[] mData;

	public IEnumerator Download(string url, IMonitor monitor)
	{
		monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_DOWNLOADER, ECode.ECODE_NONE, 0);
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			Debug.Log(www.error);
			monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_DOWNLOADER, ECode.ECODE_DOWNLOAD_FAILED, 0);
			yield break;
		}
		mData = www.bytes;
		monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_DOWNLOADER, ECode.ECODE_NONE, 999);
	}
}

/// <summary>Checks the downloaded bytes against the MD5 that the server gave.</summary>
public class MD5MemoryComparator
{
	public bool Compare(byte[] data, string md5, IMonitor monitor)
	{
		string sum = Convert.ToHexString(MD5.HashData(data));
		bool same = string.Equals(sum, md5, StringComparison.OrdinalIgnoreCase);
		monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_COMPARATOR, same ? ECode.ECODE_NONE : ECode.ECODE_MD5_MISMATCH, 0);
		return same;
	}
}

/// <summary>Reads a patch file; a patch that is not newer than the current version is refused.</summary>
public class PatchFileParser
{
	public PatchFileFormat Parse(byte[] data, string curVersion, IMonitor monitor)
	{
		PatchFileFormat patch = new PatchFileFormat();
		int pos = 0;
		try
		{
			string[] head = ReadLine(data, ref pos).Split(' ');
			patch.version = head[1];
			if (head[0] != "PATCH" || int.Parse(patch.version) <= int.Parse(curVersion))
			{
				throw new FormatException(patch.version);
			}
			while (pos < data.Length)
			{
				string[] file = ReadLine(data, ref pos).Split(' ');
				int length = int.Parse(file[2]);
				byte[] bytes = new byte[length];
				Array.Copy(data, pos, bytes, 0, length);
				pos += length;
				patch.files.Add(new KeyValuePair<string, byte[]>(file[1], bytes));
			}
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
			monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_PATCHPARSER, ECode.ECODE_PATCH_INVALID, 0);
			return null;
		}
		monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_PATCHPARSER, ECode.ECODE_NONE, 0);
		return patch;
	}

	static string ReadLine(byte[] data, ref int pos)
	{
		int end = Array.IndexOf(data, (byte)'\n', pos);
		string line = Encoding.UTF8.GetString(data, pos, end - pos);
		pos = end + 1;
		return line;
	}
}

/// <summary>Writes the patch's files under the data folder, telling the share done after each.</summary>
public class PatchFileExecutor
{
	public bool Execute(PatchFileFormat patch, string root, IMonitor monitor)
	{
		for (int i = 0; i < patch.files.Count; i++)
		{
			try
			{
				string path = Path.GetFullPath(Path.Combine(root, patch.files[i].Key));
				if (!path.StartsWith(Path.GetFullPath(root)))
				{
					throw new IOException(path);
				}
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, patch.files[i].Value);
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
				monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_EXECUTOR, ECode.ECODE_WRITE_FAILED, 0);
				return false;
			}
			monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_EXECUTOR, ECode.ECODE_NONE, (i + 1) * 99 / patch.files.Count);
		}
		return true;
	}
}

/// <summary>Runs one update: download, MD5 check, parse, write, then FINISH.</summary>
public class Dispatcher
{
	public PatchFileFormat mPatchFileFormat;

	public IEnumerator StartUpdate(string version, string url, string md5, PatchFileDownloader downloader, MD5MemoryComparator comparator,
		PatchFileParser parser, PatchFileExecutor executor, IMonitor monitor)
	{
		// Each step gets a frame of its own, so the screen shows it.
		yield return downloader.Download(url, monitor);
		if (null == downloader.mData || !comparator.Compare(downloader.mData, md5, monitor))
		{
			yield break;
		}
		yield return null;
		PatchFileFormat patch = parser.Parse(downloader.mData, version, monitor);
		yield return null;
		if (null == patch || !executor.Execute(patch, Application.persistentDataPath, monitor))
		{
			yield break;
		}
		mPatchFileFormat = patch;
		monitor.NotifyStatus(EComponentType.ECOMPONENT_TYPE_FINISH, ECode.ECODE_NONE, 0);
	}
}

/// <summary>Holds the dispatcher of the update that runs.</summary>
public static class UpdateManager
{
	private static Dispatcher m_Dispatcher;

	public static Dispatcher CreateUpdateDispatcher()
	{
		m_Dispatcher = new Dispatcher();
		return m_Dispatcher;
	}

	public static void DestoryUpdateDispatcher()
	{
		m_Dispatcher = null;
	}
}
