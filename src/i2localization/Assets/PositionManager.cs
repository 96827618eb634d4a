/*
 * Reads the tour positions from the Positions resource, groups them into areas, and answers
 * lookups by id and by name. Both ids count from 1 in file order. A position's id is its place
 * among the valid lines, and an area's id is the order in which the area first appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RalsaroPosition {
	public int Id;
	public string Name;		// term
	public string Status;	// term
	public int areaId;
}

public class RalsaroArea {
	public string Name;		// term
	public ArrayList Positions = new ArrayList();
}

public class PositionManager : MonoBehaviour {
	public int m_AreaNumber;
	public List<RalsaroArea> m_AreaList = new List<RalsaroArea>();
	private List<RalsaroPosition> m_PositionList = new List<RalsaroPosition>();

	// Resources/Positions: one line a position, "area term,name term,status term"
	void Awake ()
	{
		foreach (string line in Resources.Load<TextAsset>("Positions").text.Split('\n')) {
			string[] cells = line.Trim().Split(',');
			// Blank or short lines, such as a trailing newline, are skipped, and cells after the
			// third are ignored.
			if (cells.Length < 3)
				continue;
			int areaIndex = m_AreaList.FindIndex(a => a.Name == cells[0]);
			if (areaIndex == -1) {
				m_AreaList.Add(new RalsaroArea { Name = cells[0] });
				areaIndex = m_AreaNumber++;
			}
			// For example, the lines "A,P1,S", "A,P2,S" and "B,P3,S" give ids 1, 2 and 3 with
			// areaIds 1, 1 and 2.
			RalsaroPosition pos = new RalsaroPosition { Id = m_PositionList.Count + 1, Name = cells[1], Status = cells[2], areaId = areaIndex + 1 };
			m_PositionList.Add(pos);
			m_AreaList[areaIndex].Positions.Add(pos);
		}
	}

	public RalsaroPosition GetPositionByID(int posId) {
		// Id 0, or any id past the last position, gives null, which makes GetAreaOfPosition return
		// -1.
		return (posId < 1 || posId > m_PositionList.Count) ? null : m_PositionList[posId - 1];
	}

	public int GetAreaOfPosition(int posId) {
		RalsaroPosition pos = GetPositionByID(posId);
		return pos == null ? -1 : pos.areaId;
	}

	public string GetPositionNameByID(int posId) {
		RalsaroPosition pos = GetPositionByID(posId);
		return pos == null ? null : pos.Name;
	}

	public int GetPositionID(string name) {
		RalsaroPosition pos = m_PositionList.Find(p => p.Name == name);
		return pos == null ? -1 : pos.Id;
	}
}
