// Does Unity's part for the game's levels: builds a level's scene in code (what the scene file and the
// Inspector hold), feeds it the player's taps, drags, keys and triggers, and runs its frames.
//   dotnet run --project example -- SCRIPT ACTION...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// What a level's scene holds. Buttons: objects wired to the script's OnClickButton. Fields: the
	// objects the script's public fields point at (A|B|C for arrays; any other field gets an object of
	// its own name). Props: other objects the script finds, with the components they carry
	// (Name:Component+Component). Hidden: objects the code shows later. Idle: the clip an object
	// starts with and loops. States: the state each animator trigger moves to.
	record Level(string Buttons = "", string Fields = "", string Props = "", string Hidden = "", string Idle = "", string States = "", float X = 0);

	static readonly Dictionary<string, Level> levels = new Dictionary<string, Level>
	{
		["OneLevel"] = new Level("Bao Diem,Bat lua,Phan Dau,Button menu,Wingame", Props: "LuaChay,Sound:SoundEffectsHelper"),
		["Level2_Braverix"] = new Level("Chuoi Bom,Body Yeu,Body", "aniPlayer1=Body Yeu,aniPlayer2=Body,aniCaibom=Bom,aniCaiTay=Tay",
			Hidden: "Body,Bom", Idle: "Body Yeu=play_idle"),
		["LevelTwo"] = new Level("Nguoi tuyet,nen 2", "mOBjectNen=nen 2", "Troll face,mattroi,nen 2:UIDragDropItem2"),
		["LevelThird"] = new Level("Enemy,EnnemyBoss", "mBoss=EnnemyBoss,mAniBoss=EnnemyBoss,mEnemyObject=Enemy", "mXeCuuThuong:Move+Rigidbody",
			States: "isAttack=boss_attack,isKhoc=boss_khoc"),
		["Enemy"] = new Level(Fields: "mMatObject=Mat", Idle: "Mat=mat_chopchop"),
		["Move"] = new Level(Props: "Move:Rigidbody"),
		["Level6_Braverix"] = new Level("KhanGia,Enemy", "Mkhan=KhanGia,mEnemy=Enemy", "Nuoc,Enemy:Animator",
			States: "isPass=enemy_jump_pass,isFail=enemy_jump_fail"),
		["Level7_Braverix"] = new Level("Boss,Enemy,Time", "mBoss=Boss,mEnemy=Enemy,mTime=Time", "Dan duoc", Idle: "Enemy=enemy_idle"),
		["DragOblectTest"] = new Level(Fields: "target=DragOblectTest", X: 9),
		["Level10_Braverix"] = new Level("0,1,2,3,4,5,6,thangNguoi,ThuocDoc,th",
			"mBoPhan=BoPhan0|BoPhan1|BoPhan2|BoPhan3|BoPhan4|BoPhan5|BoPhan6,mAniList=0|1|2|3|4|5|6,aniLoThuoc=ThuocDoc,anithuocdoc=th,anithangnguoi=thangNguoi",
			Hidden: "BoPhan0,BoPhan1,BoPhan2,BoPhan3,BoPhan4,BoPhan5,BoPhan6,th,aniCaiMom,obNguoiChet"),
		["Level11_Braverix"] = new Level("Cotco,bg2", "aniCotCo=Cotco,aniBg=bg2"),
		["HoldObjectLevel11"] = new Level(Fields: "target=HoldObjectLevel11"),
		["Level12_Braverix"] = new Level("Ca1,Ca2,Ca3,Thuyen1,Thuyen2,Thuyen3,Thuyen4",
			"listAniCa=Ca1|Ca2|Ca3,listAniThuyen=Thuyen2|Thuyen3|Thuyen4,aniThuyen1=Thuyen1", States: "isRun=thuyen1_chay,isChim=thuyen1_chim"),
	};

	static Dictionary<string, string> fields, states;
	static Vector3 pointer;

	static IEnumerable<string[]> Pairs(string list, char separator) =>
		list.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(separator));

	// Builds the scene of SCRIPT, as Unity loads it, and runs its first frame; returns the script.
	public static MonoBehaviour Build(string script)
	{
		Engine.Reset();
		var level = levels[script];
		fields = Pairs("mShowPopup=Popup," + level.Fields, '=').ToDictionary(p => p[0], p => p[1]);
		states = Pairs(level.States, '=').ToDictionary(p => p[0], p => p[1]);
		foreach (var label in "back,Trollvui,LabelFail,next,TrollBuon,LabelComplete".Split(','))
			SceneObject(label);
		SceneObject(script).transform.position = new Vector3(level.X, 0, 0);
		foreach (var prop in Pairs(level.Props, ':'))
			foreach (var type in prop.Skip(1).SelectMany(c => c.Split('+')).DefaultIfEmpty("Animation"))
				Add(prop[0], typeof(Move).Assembly.GetType(type) ?? typeof(Animator).Assembly.GetType("UnityEngine." + type));
		var main = (MonoBehaviour)Add(script, typeof(Move).Assembly.GetType(script));
		foreach (var button in level.Buttons.Split(',', StringSplitOptions.RemoveEmptyEntries))
			((UIButton)Add(button, typeof(UIButton))).onClick = (Action)Delegate.CreateDelegate(typeof(Action), main, "OnClickButton");
		foreach (var name in ("Popup," + level.Hidden).Split(',', StringSplitOptions.RemoveEmptyEntries))
			GameObject.Find(name)?.SetActive(false);
		foreach (var idle in Pairs(level.Idle, '='))
			SceneObject(idle[0]).GetComponent<Animation>().clip = idle[1];
		Engine.Frame();
		return main;
	}

	// The object NAME of the scene; every piece of art here is animated.
	static GameObject SceneObject(string name)
	{
		var made = GameObject.Find(name);
		if (made == null)
		{
			made = new GameObject(name);
			made.AddComponent<Animation>();
		}
		return made;
	}

	static Component Add(string name, Type type)
	{
		var gameObject = SceneObject(name);
		var component = gameObject.GetComponent(type);
		if (component != null)
			return component;
		component = gameObject.AddComponent(type);
		if (component is Animator animator)
			animator.transitions = states;
		if (component is MonoBehaviour behaviour)
			Fill(behaviour);
		return component;
	}

	// Fills a script's public fields as the Inspector does: clips by their names, objects by the level's map.
	static void Fill(MonoBehaviour behaviour)
	{
		foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
				continue;
			var names = fields.GetValueOrDefault(field.Name, field.Name).Split('|');
			object Value(string name) => type == typeof(AudioClip) ? new AudioClip { name = name }
				: type == typeof(GameObject) ? SceneObject(name) : Add(name, type);
			if (field.FieldType.IsArray)
			{
				var array = Array.CreateInstance(type, names.Length);
				for (int i = 0; i < names.Length; i++)
					array.SetValue(Value(names[i]), i);
				field.SetValue(behaviour, array);
			}
			else
				field.SetValue(behaviour, Value(names[0]));
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	// Plays the player's ACTIONS in order; each input takes one frame.
	public static void Act(params string[] actions)
	{
		for (int i = 0; i < actions.Length;)
		{
			string verb = actions[i++], name = actions[i++];
			var target = GameObject.Find(name);
			var key = KeyCode.None;
			switch (verb)
			{
				case "wait":
					for (float left = Number(name); left > 0.001f; left -= Time.deltaTime)
						Engine.Frame();
					continue;
				case "click":
					target?.SendMessage("OnClick");
					break;
				case "key":
					key = Enum.Parse<KeyCode>(name);
					break;
				case "press":
				case "drag":
					var point = new Vector3(Number(actions[i++]), Number(actions[i++]), 0);
					UICamera.currentRay = new Ray(point + new Vector3(0, 0, -10), new Vector3(0, 0, 1));
					target?.SendMessage(verb == "press" ? "OnDragStart" : "OnDrag", new Vector2(point.x - pointer.x, point.y - pointer.y));
					pointer = point;
					break;
				case "release":
					target?.SendMessage("OnDragEnd");
					break;
				case "trigger":
					var other = new GameObject(actions[i]) { tag = actions[i++] }.AddComponent<Collider>();
					target?.SendMessage("OnTriggerEnter", other);
					break;
				default:
					throw new ArgumentException("unknown action " + verb);
			}
			Engine.Frame(key);
		}
	}

	public static int Main(string[] args)
	{
		if (args.Length == 0 || !levels.ContainsKey(args[0]))
		{
			Console.Error.WriteLine("usage: SCRIPT ACTION...; SCRIPT is one of " + string.Join(", ", levels.Keys));
			return 1;
		}
		var script = Build(args[0]);
		Act(args[1..]);
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (field.FieldType == typeof(bool) || field.FieldType == typeof(int) || field.FieldType == typeof(float))
				Console.WriteLine($"{field.Name} = {field.GetValue(script)}");
		Console.WriteLine($"position {script.transform.position}, scale {script.transform.localScale}");
		return 0;
	}
}
