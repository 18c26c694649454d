/*
 * Tests for game-wide actions and conditions: time scale and pause, URLs, the mouse cursor, scene
 * loading, language, console output, saved preferences, platform and device checks, frame-rate
 * stats and application settings. Each test resets the scene with New(), builds programs with the
 * Scene helpers, and either runs them with Play() or calls Execute/Evaluate directly. Results are
 * read from recorded engine state such as Application.openedURLs, PlayerPrefs.saveCount,
 * Debug.clearCount and Application.quitRequested. Log(action) returns the text logged while the
 * action ran, so warnings can be checked.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class GameTests
	{
		[Fact]
		public void StartProgramSlowsPausesOpensAPageAndLoadsTheLastLevel()
		{
			New();
			// Three levels are registered so that the scene index −1 below resolves to the last
			// one, "Level 2".
			Application.levels.AddRange(new[] { "Menu", "Level 1", "Level 2" });
			GameObject music = new GameObject("Music");
			// Marked to survive the load, unlike the Game object, which is expected to be gone
			// afterwards.
			Object.DontDestroyOnLoad(music);
			GameObject go = new GameObject("Game");
			Var(go, "Score", DataType.Integer, 7);
			go.AddComponent<OnStart>();
			Add<SetTimeScale>(go, "_scale", 0.5f);
			Add<PauseGame>(go);
			// {Score} is replaced with the Score variable of the same object, giving score=7.
			Add<OpenURL>(go, "_url", "http://example.com/?score={Score}");
			Add<HideMouseCursor>(go);
			Add<LoadScene>(go, "_scene", -1);

			Play();
			Assert.True(Game.paused);
			// Pausing zeroes the time scale even though SetTimeScale set 0.5 just before.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(new[] { "http://example.com/?score=7" }, Application.openedURLs);
			Assert.False(Cursor.visible);
			Assert.Equal("Level 2", Application.loadedLevelName);
			// Exactly one preference save happens during this run.
			Assert.Equal(1, PlayerPrefs.saveCount);
			Assert.True(go == null);
			Assert.True(music != null);

			Game.Resume();
			// Resume brings back the 0.5 that was in effect when the game was paused.
			Assert.Equal(0.5f, Time.timeScale);
		}

		[Fact]
		public void PauseAndResumeWarnWhenRepeatedAndKeepTheFirstTimeScale()
		{
			New();
			GameObject go = new GameObject("Game");
			PauseGame pause = Add<PauseGame>(go);
			ResumeGame resume = Add<ResumeGame>(go);
			TogglePause toggle = Add<TogglePause>(go);
			Time.timeScale = 2;

			Assert.Equal("", Log(pause.Execute));
			// A second pause only warns; it must not overwrite the stored scale 2 with the current
			// 0.
			Assert.Contains("Game already paused", Log(pause.Execute));
			Assert.Equal(0, Time.timeScale);
			Assert.Equal("", Log(resume.Execute));
			Assert.Equal(2, Time.timeScale);
			// A resume while not paused warns and leaves the time scale unchanged.
			Assert.Contains("Game is not paused", Log(resume.Execute));
			Assert.Equal(2, Time.timeScale);

			toggle.Execute();
			Assert.True(Game.paused);
			Assert.Equal(0, Time.timeScale);
			toggle.Execute();
			Assert.False(Game.paused);
			Assert.Equal(2, Time.timeScale);
		}

		[Fact]
		public void WarningsFollowTheLanguageSetAndReset()
		{
			New();
			GameObject go = new GameObject("Game");
			ResumeGame resume = Add<ResumeGame>(go);
			SetLanguage spanish = Add<SetLanguage>(go);
			// A freshly added SetLanguage defaults to English until its field is set.
			Assert.Equal(SystemLanguage.English, spanish.language);
			Set(spanish, "_language", SystemLanguage.Spanish);
			ResetLanguage reset = Add<ResetLanguage>(go);

			spanish.Execute();
			Assert.Same(Language.GetInstance(SystemLanguage.Spanish), GameSettings.language);
			// The pause warning comes out in Spanish once Spanish is the active language.
			Assert.Contains("El juego no está en pausa", Log(resume.Execute));

			Variable german = Var(go, "Language", DataType.Enum, SystemLanguage.German);
			// The variable takes precedence over the _language field, which still holds Spanish.
			Set(spanish, "_languageVar", german);
			spanish.Execute();
			Assert.Equal("de", GameSettings.language.code);
			// With German set, this warning is logged in English.
			Assert.Contains("Game is not paused", Log(resume.Execute));

			reset.Execute();
			Assert.Equal(SystemLanguage.English, GameSettings.language.systemLanguage);
		}

		[Theory]
		[InlineData(GameCondition.Comparison.IsStarted, false, true, true, true)]
		[InlineData(GameCondition.Comparison.IsNotStarted, true, false, false, false)]
		[InlineData(GameCondition.Comparison.IsPaused, false, false, true, true)]
		[InlineData(GameCondition.Comparison.IsNotPaused, true, true, false, false)]
		[InlineData(GameCondition.Comparison.IsOver, false, false, false, true)]
		[InlineData(GameCondition.Comparison.IsNotOver, true, true, true, false)]
		public void GameConditionReadsTheGameState(GameCondition.Comparison comparison, bool inEditor, bool playing, bool paused, bool over)
		{
			New();
			GameCondition condition = Add<GameCondition>(new GameObject("Game"), "_comparison", comparison);
			Assert.Equal(inEditor, condition.Evaluate());
			Play();
			Assert.Equal(playing, condition.Evaluate());
			Game.Pause();
			Assert.Equal(paused, condition.Evaluate());
			Game.over = true;
			Assert.Equal(over, condition.Evaluate());
		}

		[Theory]
		[InlineData(false, false)]
		[InlineData(true, true)]
		public void LevelLoadKeepsOnlyTheObjectsMarkedToStayUnlessAdditive(bool additive, bool kept)
		{
			New();
			Application.levels.AddRange(new[] { "Menu", "Level 1" });
			GameObject stay = new GameObject("Stay");
			Object.DontDestroyOnLoad(stay);
			Variable index = Var(stay, "Index", DataType.Integer);
			Variable name = Var(stay, "Name", DataType.String);
			// With no _property set, GetSceneProperty reads the scene index.
			GetSceneProperty getIndex = Add<GetSceneProperty>(stay, "_output", index);
			GetSceneProperty getName = Add<GetSceneProperty>(stay, "_property", GetSceneProperty.Property.SceneName, "_output", name);
			GameObject level = new GameObject("Level");
			GameObject child = new GameObject("Child");
			child.transform.SetParent(level.transform);
			// The load is asynchronous, yet the asserts right after Execute already see Level 1,
			// so the load has finished by the time Execute returns.
			LoadScene load = Add<LoadScene>(level, "_scene", 1, "_additive", additive, "_asynchronous", true);

			Play();
			load.Execute();
			getIndex.Execute();
			getName.Execute();
			Assert.Equal(1, index.intValue);
			Assert.Equal("Level 1", name.stringValue);
			Assert.True(stay != null);
			// A non-additive load destroys every object not marked to stay, children included; an
			// additive load keeps them all.
			Assert.Equal(kept, level != null);
			Assert.Equal(kept, child != null);
		}

		[Fact]
		public void ConsoleActionsLogByMessageTypeAndClearTheConsole()
		{
			New();
			GameObject go = new GameObject("Console");
			go.AddComponent<OnStart>();
			Add<HelloWorld>(go);
			Add<LogMessage>(go, "_message", "careful", "_messageType", LogMessage.MessageType.Warning);
			Add<ClearConsole>(go);

			// The captured text still holds both messages although ClearConsole ran after them;
			// clearing only increments Debug.clearCount.
			string log = Log(() => Play());
			Assert.Contains("Hello, World!", log);
			Assert.Contains("Warning: careful", log);
			Assert.Equal(1, Debug.clearCount);
		}

		[Fact]
		public void SaveDataSavesThePreferences()
		{
			New();
			SaveData save = Add<SaveData>(new GameObject("Game"));
			save.Execute();
			save.Execute();
			// Each Execute saves once, with no program or Play involved.
			Assert.Equal(2, PlayerPrefs.saveCount);
		}

		[Theory]
		[InlineData(RuntimePlatform.Android, PlatformType.Mobile)]
		[InlineData(RuntimePlatform.XboxOne, PlatformType.Console)]
		[InlineData(RuntimePlatform.OSXWebPlayer, PlatformType.WebPlayer)]
		public void PlatformConditionComparesThePlatformSetAndItsType(RuntimePlatform platform, PlatformType type)
		{
			New();
			GameObject go = new GameObject("Game");
			Variable platformVar = Var(go, "Platform", DataType.Enum, platform);
			Variable typeVar = Var(go, "Type", DataType.Enum, type);
			PlatformCondition @is = Add<PlatformCondition>(go, "_platformVar", platformVar);
			PlatformCondition isNot = Add<PlatformCondition>(go, "_comparison", PlatformCondition.Comparison.IsNot, "_platform", platform);
			PlatformCondition typeIs = Add<PlatformCondition>(go, "_comparison", PlatformCondition.Comparison.TypeIs, "_typeVar", typeVar);
			PlatformCondition typeIsNot = Add<PlatformCondition>(go, "_comparison", PlatformCondition.Comparison.TypeIsNot, "_type", type);
			// Before any SetPlatform the current platform differs from every platform in the
			// cases, so "is" is false and "is not" is true.
			Assert.False(@is.Evaluate());
			Assert.True(isNot.Evaluate());
			Assert.False(typeIs.Evaluate());
			Assert.True(typeIsNot.Evaluate());

			// The platform comes from the variable and the type from the field, covering both
			// input paths.
			Add<SetPlatform>(go, "_platformVar", platformVar).Execute();
			Add<SetPlatformType>(go, "_type", type).Execute();
			Assert.True(@is.Evaluate());
			Assert.False(isNot.Evaluate());
			Assert.True(typeIs.Evaluate());
			Assert.False(typeIsNot.Evaluate());
		}

		[Theory]
		[InlineData(DeviceType.Desktop, DeviceTypeCondition.Comparison.IsDesktop)]
		[InlineData(DeviceType.Handheld, DeviceTypeCondition.Comparison.IsMobile)]
		[InlineData(DeviceType.Console, DeviceTypeCondition.Comparison.IsConsole)]
		[InlineData(DeviceType.Unknown, null)]
		public void DeviceTypeConditionsMatchOnlyTheirDevice(DeviceType device, DeviceTypeCondition.Comparison? match)
		{
			New();
			SystemInfo.deviceType = device;
			GameObject go = new GameObject("Game");
			// i takes 0, 2 and 4; each even value is cast to an "is" comparison and i + 1 to its
			// negation, so the loop assumes the enum lists each pair in that order.
			for (int i = 0; i < 6; i += 2)
			{
				DeviceTypeCondition @is = Add<DeviceTypeCondition>(go, "_comparison", (DeviceTypeCondition.Comparison)i);
				DeviceTypeCondition isNot = Add<DeviceTypeCondition>(go, "_comparison", (DeviceTypeCondition.Comparison)(i + 1));
				// For Unknown, match is null and (int?)null == i is false for every i, so every
				// "is" check is false and every "is not" check is true.
				Assert.Equal((int?)match == i, @is.Evaluate());
				Assert.Equal((int?)match != i, isNot.Evaluate());
			}
		}

		[Fact]
		public void FrameRateIsSampledOverRealTimeIntervalsWhilePaused()
		{
			New();
			Add<StatsController>(new GameObject("Stats"));
			Assert.Equal(0, StatsController.currentFPS);
			// Pausing before play shows that sampling follows real time, not the zeroed time
			// scale.
			Game.Pause();

			// No rate is reported until a sampling interval has passed.
			Play(13);
			Assert.Equal(0, StatsController.currentFPS);
			Host.Frame();
			// The first sample counts 14 frames in 0.26 s; the next counts 13 in 0.26 s; max keeps
			// the first; the average is 27 frames over 0.52 s.
			Assert.Equal(14 / 0.26f, StatsController.currentFPS, 2);
			Host.Frames(13);
			Assert.Equal(13 / 0.26f, StatsController.currentFPS, 2);
			Assert.Equal(14 / 0.26f, StatsController.maxFPS, 2);
			Assert.Equal(27 / 0.52f, StatsController.averageFPS, 2);
			// Still exactly one StatsController exists after these frames.
			Assert.Single(Object.FindObjectsOfType<StatsController>());
		}

		[Fact]
		public void ApplicationPropertiesAreSetAndExitGameQuitsOnlyInPlayMode()
		{
			New();
			GameObject go = new GameObject("Game");
			Variable background = Var(go, "Background", DataType.Boolean, true);
			go.AddComponent<OnStart>();
			Add<SetApplicationProperty>(go, "_property", SetApplicationProperty.Property.RunInBackground, "_valueVar", background);
			// With no _property set, the action sets the target frame rate; the asserts expect 30
			// and vSyncCount 0.
			Add<SetApplicationProperty>(go, "_intValue", 30);
			ExitGame exit = Add<ExitGame>(go);

			exit.Execute();
			// Executed outside play mode, ExitGame requests no quit.
			Assert.False(Application.quitRequested);
			Play();
			Assert.True(Application.runInBackground);
			Assert.Equal(30, Application.targetFrameRate);
			Assert.Equal(0, QualitySettings.vSyncCount);
			// ExitGame had been added to the start program, so Play ran it in play mode after the
			// two settings.
			Assert.True(Application.quitRequested);
		}

		[Fact]
		public void CursorActionsShowTheCursorAndSetItsTextureOrTheDefault()
		{
			New();
			Texture2D hand = new Texture2D(16, 16, TextureFormat.RGBA32, false);
			GameObject go = new GameObject("Cursor");
			Variable texture = Var(go, "Texture", DataType.Object, hand);
			Variable hotspot = Var(go, "Hotspot", DataType.Vector2, new Vector2(3, 4));
			go.AddComponent<OnStart>();
			Add<HideMouseCursor>(go);
			// The cursor is hidden and then shown, so it ends up visible.
			Add<ShowMouseCursor>(go);
			Add<SetMouseCursor>(go, "_textureVar", texture, "_hotspotVar", hotspot);
			// A second program on the same object, run only by hand, holds the SetMouseCursor
			// added after it.
			Program restore = go.AddComponent<Program>();
			Add<SetMouseCursor>(go, "_cursorType", SetMouseCursor.CursorType.Default, "_texture", hand, "_hotspot", new Vector2(1, 1));

			Play();
			Assert.True(Cursor.visible);
			Assert.Same(hand, Cursor.texture);
			Assert.Equal(new Vector2(3, 4), Cursor.hotspot);
			restore.Execute();
			// Default clears the texture even though _texture is set, but the hotspot (1, 1) is
			// still applied.
			Assert.Null(Cursor.texture);
			Assert.Equal(new Vector2(1, 1), Cursor.hotspot);
		}
	}
}
