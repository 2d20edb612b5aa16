/*
 * Drives the scenes Program builds through the Host frame loop and checks what their scripts do to
 * objects, texts, materials and the active scene. Each test loads its scene through Scene, then
 * advances time with Host.Frame or Host.Run and asserts on fields Build wired. Host, input and
 * scene state are static and shared, so parallel test runs are turned off for the assembly.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Locale;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	// Each test starts from a fresh scene load, with no StatsManager left from another test.
	static T Scene<T>(params string[] args) where T : Object
	{
		// A StatsManager kept by DontDestroyOnLoad survives LoadScene, so it has to be destroyed
		// here by hand.
		var stats = Object.FindObjectOfType<StatsManager>();
		if(stats != null)
			Object.Destroy(stats.gameObject);
		Program.Start(args);
		// Found right after Build and before any frame, so the script's Start has not run yet; the
		// result is null when no active T exists.
		return Object.FindObjectOfType<T>();
	}

	static bool StatsKeptOnLoad()
	{
		// The reference is taken before loading. Afterwards it still compares non-null only if the
		// object was kept, since LoadScene destroys unkept roots and a destroyed Object equals
		// null.
		var stats = Object.FindObjectOfType<StatsManager>();
		SceneManager.LoadScene("Credits");
		return stats != null;
	}

	[Fact]
	public void AITickFiresThenWaitsTickTime()
	{
		var tick = new AITick(0.3f, 0f);
		Assert.True(tick.ShouldTick());
		Assert.False(tick.ShouldTick());
		// Run(0.2f) is two 0.1 s frames: at 0.2 s the 0.3 s tick time has not passed, and at 0.4 s
		// it has.
		Host.Run(0.2f);
		Assert.False(tick.ShouldTick());
		Host.Run(0.2f);
		Assert.True(tick.ShouldTick());

		var random = new AITick(0.3f, 1f);
		for(int i = 0; i < 20; i++)
		{
			random.NextTickTime = 0f;
			random.ShouldTick();
			// With a spread of 1, the next tick time is expected between 0.3 and 1.3 s ahead.
			Assert.InRange(random.NextTickTime - Time.time, 0.3f, 1.3f);
		}
		random.NextTickTime = 2f;
		// The setter is expected to take a delay from now: setting 2 reads back as Time.time plus
		// 2.
		Assert.Equal(Time.time + 2f, random.NextTickTime);
	}

	[Fact]
	public void PermissionsOffAndroidLoadIntroAndKeepStats()
	{
		var read = Scene<AndroidPermissionRead>("Permissions");
		Host.Frame();
		Assert.False(read.GrantButton.activeSelf);
		Assert.False(read.PermissionsCanvas.activeSelf);
		Assert.Equal("Permissions", SceneManager.GetActiveScene().name);
		Host.Frame();
		Assert.Equal("Intro", SceneManager.GetActiveScene().name);
		Assert.NotNull(Object.FindObjectOfType<StatsManager>());
	}

	[Fact]
	public void PermissionsOnAndroidAskAndLoadIntroWhenGranted()
	{
		var read = Scene<AndroidPermissionRead>("Permissions", "--android");
		Host.Frame();
		Assert.True(read.PermissionsRequestHolder.activeSelf);
		read.OnGrantButtonPress();
		Host.Run(0.2f);
		Assert.Equal("Intro", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PermissionDenialsEscalateTwice()
	{
		var read = Scene<AndroidPermissionRead>("Permissions", "--android", "--refuse");
		Host.Frame();
		read.OnGrantButtonPress();
		Assert.Equal(Text(L.PERMISSIONS_DESCRIPTION_BEG), read.PermissionsDescr.text);
		Assert.Equal(Text(L.PERMISSIONS_ALWAYS_DENY), read.DenyButtonText.text);
		read.OnDenyButtonPress();
		Assert.Equal(Text(L.PERMISSIONS_DESCRIPTION_GOTO_SETTINGS), read.PermissionsDescr.text);
		// A second deny is expected to change nothing: the settings text and the always-deny label
		// stay, and no scene loads.
		read.OnDenyButtonPress();
		Assert.Equal(Text(L.PERMISSIONS_DESCRIPTION_GOTO_SETTINGS), read.PermissionsDescr.text);
		Assert.Equal(Text(L.PERMISSIONS_ALWAYS_DENY), read.DenyButtonText.text);
		Assert.Equal("Permissions", SceneManager.GetActiveScene().name);
	}

	static GameObject WiseFish(AnimateLoader loader)
	{
		// Reads the private _wiseFish field by reflection; if the field is renamed, GetField gives
		// null and the test throws.
		return (GameObject)typeof(AnimateLoader).GetField("_wiseFish", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader);
	}

	[Fact]
	public void LoaderPlacesTheDrawnFishInIntro()
	{
		var drawn = new bool[2];
		var loader = Scene<AnimateLoader>("Intro");
		Host.Frame();
		Assert.Equal(Text(L.LOADING), loader.loadingTitle.text);
		for(int seed = 0; seed < 10; seed++)
		{
			// Seeds 0 to 9 make each draw repeatable; drawn records which prefab came up, and
			// Assert.All at the end needs both.
			Random.InitState(seed);
			loader.AddWiseFish();
			var fish = WiseFish(loader);
			int index = System.Array.FindIndex(loader.fishPrefabs, p => fish.name == p.name + "(Clone)");
			drawn[index] = true;
			Assert.Equal(loader.fishDescriptions[index], loader.fishName.text);
			Assert.Equal(index == 0 ? 100f : 25f, fish.transform.localScale.x);
			Assert.Equal(index == 0 ? -0.4f : 3.6f, fish.transform.position.y, 3);
			// The count is two: the fish and its inactive Fins child, both expected on layer 5,
			// which is UI in the LayerMask table.
			Assert.Equal(2, fish.GetComponentsInChildren<Transform>(true).Count(t => t.gameObject.layer == 5));
		}
		Assert.All(drawn, Assert.True);
	}

	[Fact]
	public void LoaderPlacesFishAtLevelAndTogglesDetails()
	{
		// Reef is not in Build's switch, so the default objects are built; it is not in
		// Host.Scenes either, so its build index is -1.
		var loader = Scene<AnimateLoader>("Reef");
		Host.Frame();
		loader.AddWiseFish();
		var fish = WiseFish(loader);
		Assert.Equal(-4605.91f, fish.transform.position.x);
		Assert.Equal(0, fish.layer);
		loader.RemoveWiseFish();
		// True at once, because Destroy takes effect immediately here and a destroyed Object
		// compares equal to null.
		Assert.True(fish == null);

		loader.ShowDetails(false);
		Assert.False(loader.Tips.activeSelf || loader.FishName.activeSelf || loader.LoadingTxtHolder.activeSelf);
		loader.ShowSpecialType(1);
		Assert.True(loader.SpecialLevelType.activeSelf);
		Assert.Same(loader.SpecialMaterials[1], loader.SpecialLevelTypeRend.sharedMaterial);
		loader.HideSpecialType();
		Assert.False(loader.SpecialLevelType.activeSelf);
	}

	[Fact]
	public void BackersNumberingRunsOnAcrossColumns()
	{
		var backers = Scene<BackersList>("Credits");
		Host.Frame();
		var columns = new[] { backers.BackersTextOne, backers.BackersTextTwo, backers.BackersTextThree, backers.BackersTextFour, backers.BackersTextFive, backers.BackersTextSix };
		// Joining the six columns with newlines must give one unbroken list from Backer 1 to
		// Backer 147, so numbering runs on across columns and no column ends in a newline.
		Assert.Equal(string.Join("\n", Enumerable.Range(1, 147).Select(i => "Backer " + i)), string.Join("\n", columns.Select(c => c.Text)));
	}

	static BindMenu OpenMenu()
	{
		var menu = Scene<BindMenu>("Menu");
		Host.Frame();
		menu.OnScreenActivated();
		return menu;
	}

	static string Shown(StandardButton button)
	{
		return button.GetComponent<Renderer>().sharedMaterial.name;
	}

	[Fact]
	public void MenuWaitsThenStepsWithinItsEnds()
	{
		var menu = OpenMenu();
		Assert.Equal(Text(L.BIND_MSG_1), menu.BindText.Text);
		Host.Axes["UIVertical"] = 1f;
		// With UIVertical held at 1, Resume is selected after 0.2 s, and after another 0.2 s the
		// selection moves to Exit.
		Host.Run(0.2f);
		Assert.Equal("ResumeSelected", Shown(menu.MenuButtons[0]));
		Host.Run(0.2f);
		Assert.Equal("ResumeNormal", Shown(menu.MenuButtons[0]));
		Assert.Equal("ExitSelected", Shown(menu.MenuButtons[1]));
		Host.Axes["UIVertical"] = 0f;
		Host.Frame();
		Host.Axes["UIVertical"] = 1f;
		Host.Frame();
		// Past Exit, a fresh push on UIVertical keeps Exit selected; UIVerticalPad at 1 then goes
		// back to Resume, and UIVertical at -1 stays there.
		Assert.Equal("ExitSelected", Shown(menu.MenuButtons[1]));
		Host.Axes["UIVerticalPad"] = 1f;
		Host.Frame();
		Assert.Equal("ResumeSelected", Shown(menu.MenuButtons[0]));
		Assert.Equal("ExitNormal", Shown(menu.MenuButtons[1]));
		Host.Axes["UIVertical"] = -1f;
		Host.Frame();
		Assert.Equal("ResumeSelected", Shown(menu.MenuButtons[0]));
	}

	[Fact]
	public void MenuSelectionActsAndHides()
	{
		var menu = OpenMenu();
		Host.Run(0.4f);
		Host.Pressed.Add("UISelect");
		Host.Frame();
		Assert.False(menu.gameObject.activeSelf);
		// Selecting the first button, Resume, hides the menu and keeps the stats across a load.
		Assert.True(StatsKeptOnLoad());

		menu = OpenMenu();
		Host.Run(0.3f);
		Host.Axes["UIVertical"] = 1f;
		Host.Frame();
		Host.Pressed.Add("UISelect");
		Host.Frame();
		// Selecting Exit after one step shows BIND_MSG_2, hides the loading message and the menu,
		// and leaves the stats unkept.
		Assert.Equal(Text(L.BIND_MSG_2), menu.TipText.Text);
		Assert.False(menu.LoadingMsg.activeSelf || menu.gameObject.activeSelf);
		Assert.False(StatsKeptOnLoad());
	}

	[Theory]
	[InlineData(1024, 768, 0.9f)]
	[InlineData(1920, 1080, 1.1f)]
	[InlineData(1280, 800, 1.2f)]
	[InlineData(2160, 1080, 1.5f)]
	[InlineData(1000, 1000, 1.0f)]
	public void CanvasScalesToAspect(int width, int height, float factor)
	{
		var canvas = Scene<CanvasScaleToScreen>("Menu", "--screen", width + "x" + height);
		// Set before the first frame, when scripts' Start runs. 1024x768 is 4:3 and gives 0.9,
		// 1920x1080 gives 1.1, 1280x800 gives 1.2, and 2160x1080, at 2.0, gives 1.5. The square
		// 1000x1000, an other aspect, gives 1.0.
		canvas.FourThree = 0.9f;
		Host.Frame();
		Assert.Equal(factor, canvas.GetComponent<UnityEngine.UI.CanvasScaler>().scaleFactor);
	}

	[Fact]
	public void ControllerNotificationShowsLocalizedTips()
	{
		var note = Scene<ControllerNotification>("Intro");
		Host.Frame();
		Assert.Equal(Text(L.PROMPT_CONTROLLER), note.controllerTitle.Text);
		Assert.Equal(Text(L.PROMPT_CONTROLLER_DESCR), note.controllerTip.Text);
		Assert.Equal(Text(L.PROMPT_CONTROLLER_DESCR_TWO), note.controllerTipTwo.Text);
		Assert.True(note.tipsHolder.activeSelf);
		note.ShowTip(false);
		Assert.False(note.tipsHolder.activeSelf || note.controllerTip.gameObject.activeSelf);
	}

	[Fact]
	public void CreditsFillLabelsAndFadeIn()
	{
		var credits = Scene<CreditsManager>("Credits");
		var material = credits.creditsHolder.GetComponentsInChildren<Renderer>(true)[0].sharedMaterial;
		Host.Frame();
		Assert.Equal(Text(L.SPONSORED_BY), credits.sponsoredLabel.Text);
		Assert.Equal(0f, material.color.a);
		Host.Frame();
		Assert.InRange(material.color.a, 0.1f, 0.9f);
		Host.Run(0.3f);
		// Alpha is expected at 0 after the first frame, part way after the second, and full after
		// three frames more.
		Assert.Equal(1f, material.color.a);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LoginHidesPopupOnlyWhenSignedIn(bool signIn)
	{
		var popup = Scene<GooglePlayLoginPopup>(signIn ? new[] { "Menu" } : new[] { "Menu", "--no-sign-in" });
		Host.Frame();
		popup.LoginTry();
		Assert.Equal(!signIn, popup.gameObject.activeSelf);
	}

	[Fact]
	public void LoadTestLoadsBuildIndexOne()
	{
		Scene<LoadTest>("Loader");
		Host.Frame();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void PromptTexturesFollowTheController()
	{
		var prompts = Scene<PromptMatAssign>("Menu");
		Host.Joysticks = new[] { "Gamepad" };
		Host.Frame();
		Assert.Same(prompts.GoTextures[0], prompts.ActionMaterial.mainTexture);
		Assert.Same(prompts.BackTextures[0], prompts.BackMaterial.mainTexture);
		prompts.ActionMaterial.mainTexture = null;
		Host.Frame();
		// With the controller state unchanged, a frame is expected to leave the cleared texture
		// alone.
		Assert.Null(prompts.ActionMaterial.mainTexture);
		Host.Joysticks = new[] { "" };
		Host.Frame();
		Assert.Same(prompts.GoTextures[1], prompts.ActionMaterial.mainTexture);
		Assert.Same(prompts.BackTextures[1], prompts.BackMaterial.mainTexture);
	}

	[Fact]
	public void SaveNotificationShowsTextsAndSetsUpStats()
	{
		var save = Scene<SaveNotification>("Intro");
		Host.Frame();
		Assert.Equal(Text(L.PROMPT_SAVING), save.savingTitle.Text);
		Assert.Equal(Text(L.PROMPT_SAVING_DESCR), save.saveTip.Text);
		save.ShowTip(false);
		Assert.False(save.tipsHolder.activeSelf);
		save.StartSaveLoad();
		Assert.True(StatsKeptOnLoad());
	}
}
