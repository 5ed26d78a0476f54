// The game's scenes, built in code where Unity would load them from scene files: each holds what
// its scripts look up. Sprite names are placeholders for the art.
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static void Register()
	{
		SceneManager.Register("Home", Home);
		SceneManager.Register("Demo", Demo);
		SceneManager.Register("Demo Boss", DemoBoss);
		SceneManager.Register("BuildMap", BuildMap);
		SceneManager.Register("TestJson", () => New("TestJson").AddComponent<TestJson>());
	}

	static void Home()
	{
		Common();
		New("PamsCsc").AddComponent<PamsCscController>();
		New("TestAd").AddComponent<TestAd>();
		var home = New("HomeController").AddComponent<HomeController>();
		home.Home = Sprite("Home", 0, 0);
		home.GameSelect = Hidden("GameSelect");
		home.GameSelect.AddComponent<GameSelectController>();
		home.PopupExitGame = Hidden("PopupExitGame");
		home.PopupSetting = Hidden("PopupSetting");
		home.LockScene = Sprite("LockScene", 0, 0);
		home.LockScene.SetActive(false);
		home.BtnSoundEnable = Sprite("BtnSoundEnable", -1, 1, home.PopupSetting);
		home.BtnSoundDisable = Sprite("BtnSoundDisable", -1, 1, home.PopupSetting);
		home.BtnMusicEnable = Sprite("BtnMusicEnable", 1, 1, home.PopupSetting);
		home.BtnMusicDisable = Sprite("BtnMusicDisable", 1, 1, home.PopupSetting);
		home.CscAds = Sprite("CscAds", 0, -2);
		home.s1 = Ship<HomeShipController>("s1", -1.5f, -4).gameObject;
		home.s2 = Ship<HomeShipController>("s2", 1.5f, -4).gameObject;
	}

	static void Demo()
	{
		var game = New("GameController").AddComponent<GameControllerScript>();
		game.txtGameScore = Text("Score", -3, 6);
		game.txtGameLife = Text("Life", 3, 6);
		game.txtLevel = Text("Level", 0, 6);
		game.spanwer = New("Spawner", 0, 7);
		game.spanwer.AddComponent<DemoSpawnerEnemyController>().enemy = Enemy();
		Level();
	}

	static void DemoBoss()
	{
		var game = New("GameController").AddComponent<GameBossController>();
		game.txtGameScore = Text("Score", -3, 6);
		game.txtGameLife = Text("Life", 3, 6);
		game.txtLevel = Text("Level", 0, 6);
		Level();
		var boss = Sprite("Boss", 0, 8, null, "Boss");
		Box(boss, 3, 2);
		var controller = boss.AddComponent<BossController>();
		controller._sprite = boss.GetComponent<tk2dSprite>();
		controller._animator = boss.AddComponent<tk2dSpriteAnimator>();
		controller.animator = boss.AddComponent<Animator>();
		game.spanwer = New("SpawnerPos", 0, -1, boss);
		controller.spawnerPos = game.spanwer.transform;
		controller.enemy = Enemy();
		controller.Bullet = EnemyBullet();
		controller.bulletSpeed = 1;
		controller.exploEf = new[] { -1f, 0f, 1f }.Select(x => Sprite("MiniExplosion", x, 0, boss)).ToArray();
		foreach (var explosion in controller.exploEf) explosion.SetActive(false);
		controller.bbc = Bar<BossHealthBarController>("BossHealthBar", 5.5f);
		boss.AddComponent<MovingBoss>();
	}

	static void BuildMap()
	{
		var map = New("BuildMap").AddComponent<BuilMapScript>();
		for (int i = 0; i < 3; i++)
		{
			var enemy = New("Enemy" + i, i - 1, 4, map.gameObject).AddComponent<EnemyBuildMapClass>();
			enemy.index = 2 - i;
			enemy.type = (Constant.TYPE_OF_ENEMY)(i + 1);
			enemy.LastPost = enemy.transform.position;
			enemy.delayTime = new float[] { i + 1 };
			enemy.path = new[] { new Vector3(i - 1, 5.5f) };
		}
	}

	static void Common()
	{
		New("GameStatic").AddComponent<GameStatic>().currentBullet = Constant.TYPE_OF_BULLET.BULLET_TYPE_1;
		var sound = New("SoundController").AddComponent<SoundController>();
		sound.music = sound.gameObject.AddComponent<AudioSource>();
		sound.sound = sound.gameObject.AddComponent<AudioSource>();
		sound.button = new AudioClip { name = "button" };
		sound.explode_quai = new AudioClip { name = "explode_quai" };
		sound.victory = new AudioClip { name = "victory" };
		sound.game_over = new AudioClip { name = "game_over" };
		sound.bg_home_2 = new AudioClip { name = "bg_home_2" };
		New("ObjectPool").AddComponent<ObjectPoolController>();
		Border("BoderDeathBullet", 0, 7.5f, 12, 1);
		var stars = New("BackGround").AddComponent<BackGroundStarScroll>();
		stars.BgStar1 = Sprite("BgStar1", 0, 0, stars.gameObject);
		stars.BgStar2 = Sprite("BgStar2", 0, 9.5f, stars.gameObject);
		stars.speed = 1;
	}

	/// <summary>What both level scenes hold beside their controller.</summary>
	static void Level()
	{
		Common();
		Border("BoderDeathBullet", 0, -7.5f, 12, 1);
		Border("BoderDeathBullet", -4.5f, 0, 1, 16);
		Border("BoderDeathBullet", 4.5f, 0, 1, 16);
		Border("BoderOut", 0, -9, 14, 1);
		var effects = New("EffectController").AddComponent<EffectController>();
		var explosion = Sprite("Explosion", 0, 0, null, "Explosion");
		var explosionController = explosion.AddComponent<ExplosionController>();
		explosionController.sprite = explosion.GetComponent<tk2dSprite>();
		explosionController.animator = explosion.AddComponent<tk2dSpriteAnimator>();
		effects.explosion = Engine.Prefab(explosion);
		effects.dropItem = Sprite("Item", 0, 0, null, "Item");
		Box(effects.dropItem, 0.5f, 0.5f);
		effects.dropItem.AddComponent<Rigidbody2D>();
		Engine.Prefab(effects.dropItem);
		var player = Ship<PlayerController>("Player", 0, -5);
		player.gameObject.tag = "Player";
		Box(player.gameObject, 0.8f, 0.8f);
		var ui = New("InGameUI").AddComponent<InGameUIController>();
		ui.panelVictory = Sprite("Victory", 0, 0, ui.gameObject);
		ui.panelVictory.SetActive(false);
		ui.panelGameOver = Sprite("GameOver", 0, 0, ui.gameObject);
		ui.panelGameOver.SetActive(false);
		Bar<ProgressBarController>("ProgressBar", -6);
	}

	static GameObject Enemy()
	{
		var enemy = Sprite("Enemy", 0, 0, null, "Enemy");
		Box(enemy, 1, 1);
		var controller = enemy.AddComponent<EnemyController>();
		controller.sprite = enemy.GetComponent<tk2dSprite>();
		controller.animator = enemy.AddComponent<tk2dSpriteAnimator>();
		controller.hp = new[] { 100, 200, 300, 400 };
		controller.gC = New("gC", 0, -0.5f, enemy);
		controller.bullet2 = EnemyBullet();
		enemy.AddComponent<MovingObject>();
		return Engine.Prefab(enemy);
	}

	static GameObject EnemyBullet()
	{
		var bullet = Sprite("Bullet2", 0, 0, null, "Bullet2");
		Box(bullet, 0.2f, 0.2f);
		var controller = bullet.AddComponent<Bullet2Controller>();
		controller.sprite = bullet.GetComponent<tk2dSprite>();
		controller.rd2D = bullet.AddComponent<Rigidbody2D>();
		return Engine.Prefab(bullet);
	}

	static T Ship<T>(string name, float x, float y) where T : ShipGunController, new()
	{
		var ship = Sprite(name, x, y).AddComponent<T>();
		ship.centerGun = New("centerGun", 0, 0.5f, ship.gameObject);
		var bullet = Sprite("Bullet1", 0, 0, null, "Bullet1");
		Box(bullet, 0.2f, 0.4f);
		var controller = bullet.AddComponent<BulletType1Controller>();
		controller.sprite = bullet.GetComponent<tk2dSprite>();
		controller.rd2D = bullet.AddComponent<Rigidbody2D>();
		controller.BulletDamage = new[] { 100, 120, 140, 160, 180, 200, 220 };
		ship.bullet = Engine.Prefab(bullet);
		return ship;
	}

	static T Bar<T>(string name, float y) where T : BossHealthBarController, new()
	{
		var bar = New(name, 0, y).AddComponent<T>();
		bar.Mask = New("Mask", 0, 0, bar.gameObject).transform;
		bar.fullPercentPos = 3;
		return bar;
	}

	static GameObject New(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent == null ? null : parent.transform);
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	/// <summary>An object drawn with the placeholder sprite of its own name.</summary>
	static GameObject Sprite(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
	{
		var go = New(name, x, y, parent, tag);
		go.AddComponent<tk2dSprite>().SetSprite(name);
		return go;
	}

	static GameObject Hidden(string name)
	{
		var go = Sprite(name, 0, 0);
		go.transform.localScale = Vector3.zero;
		return go;
	}

	static TextMesh Text(string name, float x, float y)
	{
		return New(name, x, y).AddComponent<TextMesh>();
	}

	static void Border(string tag, float x, float y, float width, float height)
	{
		Box(New(tag, x, y, null, tag), width, height);
	}

	static void Box(GameObject go, float width, float height)
	{
		go.AddComponent<Collider2D>().size = new Vector2(width, height);
	}
}
