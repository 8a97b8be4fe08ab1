/*
 * Replaces the base loader with two fixed joint entries, ids 0 and 1, so it ignores the table id.
 */
using Autodesk.Revit.DB;
using DebugGuard;

namespace Talnelia.Revit;

public class TopRailingJointList : NameList
{
	public TopRailingJointList()
	{
	}

	protected override bool MyLoadData()
	{
		NameAndIdArray.Add(new IdNamePair(0, StringTable.Get(7793), ""));
		NameAndIdArray.Add(new IdNamePair(1, StringTable.Get(7804), ""));
		return true;
	}
}
