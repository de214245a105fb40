/*
 * Loads space-separated text rows from one resource into memory, keyed by kind and then by numeric
 * ID, and gives small per-kind helpers that turn a row into the game's table objects. Start must
 * have run before any lookup; until then Find returns null and Rows returns nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's static tables, read from Resources/tables.txt: each row is a kind, an ID and its
/// fields.
/// </summary>
public class DBHelper : Singleton<DBHelper>
{
	/// <summary>
	/// The full split row is kept, so row[0] is the kind, row[1] the ID, and table data starts at
	/// index 2.
	/// </summary>
	private Dictionary<string, Dictionary<int, string[]>> m_Tables = new Dictionary<string, Dictionary<int, string[]>>();

	public void Start()
	{
		TextAsset data = Resources.Load("tables") as TextAsset;
		// Trimming drops a trailing '\r'. A blank line yields fewer than two fields and is
		// skipped, like a line starting with "#". A repeated kind and ID replaces the earlier row.
		// int.Parse throws on a non-numeric ID and stops the load there.
		foreach (string line in data.text.Split('\n'))
		{
			string[] fields = line.Trim().Split(' ');
			if (fields.Length < 2 || fields[0].StartsWith("#"))
			{
				continue;
			}
			if (!m_Tables.ContainsKey(fields[0]))
			{
				m_Tables[fields[0]] = new Dictionary<int, string[]>();
			}
			m_Tables[fields[0]][int.Parse(fields[1])] = fields;
		}
	}

	public void Close()
	{
		m_Tables.Clear();
	}

	/// <summary>The row of that kind and ID, or null.</summary>
	public string[] Find(string kind, int id)
	{
		string[] row = null;
		if (m_Tables.ContainsKey(kind))
		{
			m_Tables[kind].TryGetValue(id, out row);
		}
		return row;
	}

	public IEnumerable<string[]> Rows(string kind)
	{
		// An unknown kind yields an empty sequence rather than null, so callers can loop without a
		// check.
		return m_Tables.ContainsKey(kind) ? m_Tables[kind].Values : new Dictionary<int, string[]>().Values;
	}

	/// <summary>
	/// Parses every column from `from` to the end. For example, the row "street 3 70 71 76" with
	/// from 2 gives [70, 71, 76].
	/// </summary>
	public static int[] Ints(string[] row, int from)
	{
		int[] values = new int[row.Length - from];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = int.Parse(row[from + i]);
		}
		return values;
	}
}

public class MaterialTleHelper : Singleton<MaterialTleHelper>
{
	public MaterialTle FindMaterialTle(int nID)
	{
		string[] row = Singleton<DBHelper>.InStance().Find("material", nID);
		// The material's name is the first data column.
		return row == null ? null : new MaterialTle { strName = row[2] };
	}
}

public class BusinessStreetHelper : Singleton<BusinessStreetHelper>
{
	public class BusinssStreetTle
	{
		public int[] nGoods;	// 出售的素材
	}

	public BusinssStreetTle FindBusinessStreet(int nID)
	{
		string[] row = Singleton<DBHelper>.InStance().Find("street", nID);
		return row == null ? null : new BusinssStreetTle { nGoods = DBHelper.Ints(row, 2) };
	}
}

public class MapHelper : Singleton<MapHelper>
{
	public MissionPoint FindMapMissionPoint(int nPointID)
	{
		string[] row = Singleton<DBHelper>.InStance().Find("point", nPointID);
		return row == null ? null : new MissionPoint { nMap = int.Parse(row[2]) };
	}
}
