using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class Function
	{
		public static string LoadFileFromResource (string path)
		{
			return Resources.Load<TextAsset> (path).text;
		}

		public static List<MapEnemyPosition> GetListEnemyFromMap (string path)
		{
			return JsonConvert.DeserializeObject<List<MapEnemyPosition>> (LoadFileFromResource (path));
		}

		public static bool Convert01ToBoolean (int value)
		{
			return value == 1;
		}

		public static int ConvertBooleanTo01 (bool value)
		{
			return value ? 1 : 0;
		}

		// Levels 11, 21, 31, 41 and 51 are boss levels.
		public static string GetSceneOfLevel (int level)
		{
			return level > 1 && level % 10 == 1 ? "Demo Boss" : "Demo";
		}
	}
}
