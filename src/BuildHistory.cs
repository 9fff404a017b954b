/*
 * Keeps build records in order; GetLastRecord returns the newest one, or null when the list is
 * empty.
 */
using System.Collections.Generic;

public class BuildHistory
{
	public List<BuildHistoryRecord> records = new List<BuildHistoryRecord>();

	public BuildHistoryRecord GetLastRecord()
	{
		return records.Count > 0 ? records[records.Count - 1] : null;
	}
}

public class BuildHistoryRecord
{
	public int objId;
}
