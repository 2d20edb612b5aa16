// The host's part: builds the objects each scene would hold, wires their fields and runs frames,
// one for each line of standard input (the player).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// One frame runs before any input, so each script's Start has run. One frame follows each
	/// input line, so a press recorded by Play is seen by that frame's Update before Frame clears
	/// it.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args);
		Host.Frame();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Play(line);
			Host.Frame();
		}
		// Math.Round(1 / 0.1) gives 10 more frames, so delayed calls and fades due within a second
		// finish before the report is printed.
		Host.Run(1f);
		Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
		foreach(var g in Object.FindObjectsOfType<GameObject>())
			Console.WriteLine(Describe(g));
	}

	// Sets what the device and services would, then loads the scene named first (default "Loader").
	public static void Start(params string[] args)
	{
		Host.Scenes = new[] { "Loader", "Permissions", "Intro", "Menu", "Credits" };
		Host.SceneLoaded = Build;
		Host.SignIn = !args.Contains("--no-sign-in");
		// Host and permission state is static and outlives a call, so Start resets it and a
		// repeated Start begins alike; Pressed is left to Frame, which clears it.
		Host.Axes.Clear();
		Host.Joysticks = new string[0];
		Application.platform = args.Contains("--android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		AndroidPermissionsManager.Granted.Clear();
		AndroidPermissionsManager.UserGrants = !args.Contains("--refuse");
		// "--screen 1280x800" gives width 1280 and height 800, and without the flag the size is
		// 1920x1080; a missing or malformed value after the flag makes the indexing or int.Parse
		// throw.
		int screen = Array.IndexOf(args, "--screen");
		var size = (screen < 0 ? "1920x1080" : args[screen + 1]).Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		// The first argument names the scene unless it starts with "--": ("Permissions",
		// "--android") loads Permissions and ("--android") loads Loader; a name Build does not
		// list, such as Intro, gets its default objects.
		SceneManager.LoadScene(args.Length > 0 && !args[0].StartsWith("--") ? args[0] : "Loader");
	}

	// A control with a value sets that axis, alone it presses it; "controller" plugs a pad in or out;
	// any other line calls a public method of the scripts in the scene.
	public static void Play(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		if(Enum.TryParse(words[0], out InputManager.Controls control))
		{
			// The word as typed is the key: "UIVertical 1" holds that axis at 1 until another line
			// changes it, while a lone "UISelect" counts as pressed for the next frame only.
			if(words.Length > 1)
				Host.Axes[words[0]] = float.Parse(words[1], CultureInfo.InvariantCulture);
			else
				Host.Pressed.Add(words[0]);
			return;
		}
		if(words[0] == "controller")
		{
			// Toggles the pad: with one present the list becomes a single empty name, which
			// haveController counts as unplugged; otherwise one named pad is plugged in.
			Host.Joysticks = new[] { InputManager.Instance.haveController() ? "" : "Gamepad" };
			return;
		}
		// Every active script with a public method of that name is called, with each remaining
		// word converted to the type of the method's first parameter, so "ShowTip false" calls
		// ShowTip(false).
		foreach(var script in Object.FindObjectsOfType<MonoBehaviour>())
		{
			var method = script.GetType().GetMethod(words[0]);
			if(method != null)
				method.Invoke(script, words.Skip(1).Select(w => Convert.ChangeType(w, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture)).ToArray());
		}
	}

	/// <summary>
	/// SceneLoaded calls this after LoadScene has destroyed the old scene's unkept objects.
	/// </summary>
	public static void Build(string scene)
	{
		switch(scene)
		{
			case "Loader":
				Add<LoadTest>("Loader");
				break;
			case "Permissions":
				var read = Add<AndroidPermissionRead>("PermissionRead");
				read.PermissionsCanvas = Make("PermissionsCanvas");
				// RequestHolder starts inactive, so it and its buttons stay hidden and are left
				// out of FindObjectsOfType until it is activated.
				read.PermissionsRequestHolder = Make("RequestHolder", read.PermissionsCanvas, false);
				read.GrantButton = Make("GrantButton", read.PermissionsRequestHolder);
				read.PermissionsDescr = Add<Text>("PermissionsDescr", read.PermissionsRequestHolder);
				read.DenyButtonText = Add<Text>("DenyButtonText", Make("DenyButton", read.PermissionsRequestHolder));
				read.SplashScreenShower = Add<SplashScreens>("SplashScreens");
				break;
			case "Menu":
				var menu = Texts(Add<BindMenu>("BindMenu"), null);
				// With BindText moved under the menu, deactivating the menu also makes the text
				// inactive in hierarchy.
				menu.BindText.transform.parent = menu.transform;
				menu.MenuButtons = new[] { Button("Resume", menu.gameObject), Button("Exit", menu.gameObject) };
				menu.LoadingMsg = Make("LoadingMsg");
				Add<CanvasScaler>("Canvas").gameObject.AddComponent<CanvasScaleToScreen>();
				var prompts = Add<PromptMatAssign>("Prompts");
				prompts.ActionMaterial = Rend("ActionPrompt", "Action", prompts.gameObject).sharedMaterial;
				prompts.BackMaterial = Rend("BackPrompt", "Back", prompts.gameObject).sharedMaterial;
				prompts.GoTextures = new[] { new Texture2D { name = "GoController" }, new Texture2D { name = "GoTouch" } };
				prompts.BackTextures = new[] { new Texture2D { name = "BackController" }, new Texture2D { name = "BackTouch" } };
				Add<MobileLeaderBoard>("MobileLeaderBoard");
				Add<GooglePlayLoginPopup>("LoginPopup");
				break;
			case "Credits":
				var credits = Add<CreditsManager>("CreditsManager");
				credits.creditsHolder = Make("CreditsHolder");
				Rend("CreditsBackground", "Credits", credits.creditsHolder);
				Texts(credits, credits.creditsHolder);
				Texts(Add<BackersList>("BackersList"), null);
				break;
			default:
				var loader = Texts(Add<AnimateLoader>("AnimateLoader"), null);
				// An inactive root keeps the fish templates out of FindObjectsOfType and out of
				// frames, while Instantiate copies each fish's own active state, so clones come
				// out active.
				var prefabs = Make("Prefabs", null, false);
				loader.fishPrefabs = new[] { Fish("WiseFishGif", prefabs), Fish("WiseFish", prefabs) };
				loader.fishDescriptions = new[] { "The wise fish, animated", "The wise fish" };
				loader.Tips = Make("Tips");
				loader.FishName = Make("FishName");
				loader.LoadingTxtHolder = Make("LoadingTxtHolder");
				loader.SpecialLevelTypeRend = Rend("SpecialLevelType", "SpecialOne", null);
				loader.SpecialLevelType = loader.SpecialLevelTypeRend.gameObject;
				loader.SpecialLevelType.SetActive(false);
				loader.SpecialMaterials = new[] { loader.SpecialLevelTypeRend.sharedMaterial, new Material { name = "SpecialTwo" } };
				var controller = Add<ControllerNotification>("ControllerNotification");
				controller.tipsHolder = Make("ControllerTips", null, false);
				Texts(controller, controller.tipsHolder);
				var save = Add<SaveNotification>("SaveNotification");
				save.tipsHolder = Make("SaveTips");
				Texts(save, save.tipsHolder);
				break;
		}
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// AddComponent calls Awake before Build assigns any field, so scripts see their wired fields
	/// only from Start, which the next Frame calls.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	// Gives each SpriteText or Text field of the script an object of its own, named after the field.
	static T Texts<T>(T script, GameObject parent) where T : Component
	{
		// GetFields returns only the public fields of the static type T, and each matching field
		// gets a new object; for example, BindMenu's BindText field becomes an object named
		// BindText.
		foreach(var field in typeof(T).GetFields())
		{
			if(field.FieldType == typeof(SpriteText))
				field.SetValue(script, Add<SpriteText>(field.Name, parent));
			else if(field.FieldType == typeof(Text))
				field.SetValue(script, Add<Text>(field.Name, parent));
		}
		return script;
	}

	// Placeholder art: a Material with just a name.
	static Renderer Rend(string name, string material, GameObject parent)
	{
		var renderer = Add<Renderer>(name, parent);
		renderer.sharedMaterial = new Material { name = material };
		return renderer;
	}

	static StandardButton Button(string name, GameObject parent)
	{
		// Materials are named after the button and its state, so a Resume button shows
		// ResumeNormal, ResumeSelected or ResumePressed.
		var button = Rend(name, name + "Normal", parent).gameObject.AddComponent<StandardButton>();
		button.NormalMaterial = button.GetComponent<Renderer>().sharedMaterial;
		button.SelectedMaterial = new Material { name = name + "Selected" };
		button.PressedMaterial = new Material { name = name + "Pressed" };
		return button;
	}

	// A prefab: an object with an inactive child.
	static GameObject Fish(string name, GameObject parent)
	{
		var fish = Make(name, parent);
		Make(name + "Fins", fish, false);
		return fish;
	}

	static string Describe(GameObject g)
	{
		string s = g.name + ": position " + g.transform.position + ", scale " + g.transform.localScale + ", layer " + g.layer;
		string text = g.GetComponent<Text>()?.text ?? g.GetComponent<SpriteText>()?.Text;
		var scaler = g.GetComponent<CanvasScaler>();
		var renderer = g.GetComponent<Renderer>();
		if(text != null)
			s += ", text \"" + text + "\"";
		if(scaler != null)
			s += ", scale factor " + scaler.scaleFactor;
		if(renderer != null)
		{
			var m = renderer.sharedMaterial;
			s += ", material " + m.name + (m.mainTexture == null ? "" : ", texture " + m.mainTexture.name) + ", alpha " + m.color.a;
		}
		// Newlines in a text become " / " so each object stays on one output line.
		return s.Replace("\n", " / ");
	}
}
