using UnityEngine;

namespace AssemblyCSharp
{
	public class Constant
	{
		public enum TYPE_OF_SCENE_POPUP { Home, Select_Level, Setting, Exit }
		public enum TYPE_OF_EXPLOSION { MONSTER, SHIP, BOSS }
		public enum TYPE_OF_ENEMY_BULLET { MONSTER, BOSS }
		public enum TYPE_OF_BULLET { BULLET_TYPE_1 = 1 }
		public enum TYPE_OF_ITEM { item_null }
		// The names are the enemies' clip names, and their sprite names with "1" added.
		public enum TYPE_OF_ENEMY { monster_a = 1, monster_b, monster_c, monster_d }

		// Parking places off screen: NULL for pooled explosions, NULL2 for pooled bullets.
		public static readonly Vector3 NULL = new Vector3 (-100f, -100f, 0f);
		public static readonly Vector3 NULL2 = new Vector3 (100f, -100f, 0f);

		public const string GAME_CURRENT_LEVEL = "GAME_CURRENT_LEVEL";
		public const string GAME_UNLOCKED_LEVEL = "GAME_UNLOCKED_LEVEL";
		public const string GAME_SOUND = "GAME_SOUND";
		public const string GAME_MUSIC = "GAME_MUSIC";
		public const string GAME_STATISTICS = "GAME_STATISTICS";
		public const string GAME_IS_LOGIN_GOOGLEPLAY = "GAME_IS_LOGIN_GOOGLEPLAY";
	}
}
