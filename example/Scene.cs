using UnityEngine;

/// The game's scene, which Unity would load from its scene file, built in code as the scripts expect to find it.
/// Art is a blank placeholder. The cross-selling banner asks the server at crossSellingUrl (by default the stand-in's).
public static class Scene {

	public static void Build(string crossSellingUrl = null) {
		Engine.Clear();
		new GameObject("Main Camera").AddComponent<Camera>();
		Prefab("Bubbles").AddComponent<ParticleSystem>();
		Prefab("Record");

		GameObject sound = new GameObject("Sound");
		sound.AddComponent<SpriteRenderer>();
		sound.AddComponent<SoundScript>();

		GameObject will = new GameObject("will");
		will.transform.position = new Vector3(0, 1.15f, -1);
		will.transform.localScale = new Vector3(-0.5f, 0.5f, 1);
		will.AddComponent<Rigidbody2D>();
		will.AddComponent<Collider2D>().isTrigger = true;
		will.AddComponent<Collider2D>().sharedMaterial = new PhysicsMaterial2D { bounciness = 1 };
		will.AddComponent<SpriteRenderer>();
		will.AddComponent<Animator>();
		PlayerMovementScript player = will.AddComponent<PlayerMovementScript>();
		player.music = Audio(will, "music");
		player.jump = Audio(will, "jump");
		player.fail = Audio(will, "fail");
		player.estilo = new GUIStyle();
		will.AddComponent<GameServicesScript>();
		Child("tap", will, 0, -2.5f);
		Child("eyes", will, 0.1f, 0.1f).AddComponent<SpriteRenderer>();

		player.pinchosIzq = Enemies("pinchosIzq", -2.8f);
		player.pinchosDrch = Enemies("pinchosDrch", 2.8f);
		player.muroBot = new GameObject("muroBot");
		player.muroBot.AddComponent<Collider2D>().sharedMaterial = new PhysicsMaterial2D { bounciness = 1 };
		new GameObject("muroIzq").AddComponent<Collider2D>();
		new GameObject("muroDrch").AddComponent<Collider2D>();

		player.uDialog = new GameObject("UDialog").AddComponent<UDialog>();
		player.uDialog.player = player;
		player.uDialog.estilo = player.estilo;
		new GameObject("DradevexIncentSDK").AddComponent<DradevexIncentSDK>();

		GameObject banner = new GameObject("CrossSelling");
		banner.transform.position = new Vector3(0, 10, -3);
		banner.AddComponent<SpriteRenderer>();
		banner.AddComponent<GetDataFromURL>().DRADEVEX_CROSSVENDING_URL = crossSellingUrl ?? CrossSellingServer.Url;
		Child("boton_x", banner, 1.5f, 1).AddComponent<SpriteRenderer>();
	}

	/// The fish meets the side wall it swims towards: the bouncy material reverses its speed, its trigger enters the wall.
	public static void Wall() {
		GameObject will = GameObject.Find("will");
		Rigidbody2D body = will.GetComponent<Rigidbody2D>();
		GameObject wall = GameObject.Find(body.velocity.x > 0 ? "muroDrch" : "muroIzq");
		body.velocity = new Vector2(-body.velocity.x, body.velocity.y);
		will.SendMessage("OnTriggerEnter2D", wall.collider2D);
	}

	/// The fish's trigger enters an enemy in the wall it swims towards.
	public static void Hit() {
		GameObject will = GameObject.Find("will");
		PlayerMovementScript player = will.GetComponent<PlayerMovementScript>();
		GameObject row = will.GetComponent<Rigidbody2D>().velocity.x > 0 ? player.pinchosDrch : player.pinchosIzq;
		will.SendMessage("OnTriggerEnter2D", row.transform.GetChild(0).gameObject.collider2D);
	}

	/// How many enemies of a row are out of their wall.
	public static int Out(GameObject row) {
		int count = 0;
		for (int i = 0; i < row.transform.childCount; i++)
			if (row.transform.GetChild(i).localPosition.x != 0)
				count++;
		return count;
	}

	/// A prefab waits under Resources, out of the scene.
	static GameObject Prefab(string name) {
		GameObject o = new GameObject(name);
		o.AddComponent<SpriteRenderer>();
		Engine.objects.Remove(o);
		Resources.assets[name] = o;
		return o;
	}

	static GameObject Child(string name, GameObject parent, float x, float y) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static AudioSource Audio(GameObject o, string name) {
		AudioSource source = o.AddComponent<AudioSource>();
		source.name = name;
		return source;
	}

	/// A row of seven enemies in the wall at x, all in (local x 0) until the game brings some out.
	static GameObject Enemies(string name, float x) {
		GameObject row = new GameObject(name);
		row.transform.position = new Vector3(x, 0, 0);
		for (int i = 0; i < 7; i++) {
			GameObject enemy = Child("enemy" + i, row, 0, i - 3);
			enemy.tag = "Finish";
			enemy.AddComponent<SpriteRenderer>();
			enemy.AddComponent<Collider2D>().isTrigger = true;
		}
		return row;
	}
}
