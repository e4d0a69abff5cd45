/*
 * Holds one prefab's measured load timings and atlas list, and formats them as a readable log line
 * or as tab-separated rows under a matching header.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;

namespace com.bribevex.Common
{
	public class StopWatchPrefabPerReport
	{
		public string GameObjectName;
		public long InstiateTime ;
		public long UiInjectTime ;
		public long CreateUIviewTime ;
		public long ShowUiTime ;
		public long InitAfterShowTime;
		/// <summary>
		/// Each atlas name here becomes an extra trailing column in GetFileContent.
		/// </summary>
		public List<string> AtliasNameList = new List<string>();
		public int AtlasCount;
		public bool IsFull;

		public string GetLog()
		{
			var atlasName = string.Empty;
			foreach (var item in AtliasNameList)
			{
				// Names are joined with a "+++" prefix each, so ["a","b"] gives "+++a+++b".
				atlasName += "+++" + item;
			}
			return "预设体名字[ "+GameObjectName+
				" ]，实例化时间[ "+InstiateTime+
				" ]，反射时间[ "+UiInjectTime+
				" ]，createUIview时间[ "+CreateUIviewTime+
				" ]，showUI时间[ "+ShowUiTime+ 
				" ]，InitAfter时间[ "+InitAfterShowTime+
				" ]，图集个数个数[ "+AtlasCount+"],所包含所有图集的名字"+atlasName;
		}
		public static string GetFileHead()
		{
		return "预设体名字\t实例化时间\t 反射时间\tcreateUIview时间\tshowUI时间\tInitAfter时间\t总的消耗时间\t图集个数个数\t";	
		}

		public string GetFileContent()
		{
			var atlasName = string.Empty;
			foreach (var item in AtliasNameList)
			{
				atlasName += "\t"+item;
			}
			// Each row lines up with GetFileHead.
			return GameObjectName + "\t" +
				InstiateTime + "\t" +
				UiInjectTime + "\t" +
				CreateUIviewTime + "\t" +
				ShowUiTime + "\t" +
				InitAfterShowTime + "\t" +
				(InitAfterShowTime + UiInjectTime+InstiateTime) + "\t" +
				AtlasCount + "\t" +
				atlasName;
		}
	}
}
