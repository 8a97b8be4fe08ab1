/*
 * Replaces the base loader with three fixed pairs, so this list never depends on the table id or
 * the active document.
 */
using Autodesk.Revit.DB;
using DebugGuard;

namespace Talnelia.Revit;

public class RafterCutList : NameList
{
	public RafterCutList()
	{
	}

	protected override bool MyLoadData()
	{
		NameAndIdArray.Add(new IdNamePair(33615, StringTable.Get(7817), ""));
		NameAndIdArray.Add(new IdNamePair(33618, StringTable.Get(7836), ""));
		NameAndIdArray.Add(new IdNamePair(33619, StringTable.Get(7869), ""));
		return true;
	}
}
