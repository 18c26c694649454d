/*
 * Builds small scenes of GameFlow audio, animation, navigation and particle actions, plays them,
 * and asserts on the Unity components they change. Each test resets the shared scene with New. It
 * then puts actions either on an object with an OnStart program, so they run when Play starts, or
 * in a Program made by Step, which runs only when the test calls Execute after Play. Host.Frames
 * lets time pass, so a fade can be checked halfway through and again once it is over. Source picks
 * out the pooled source that is playing a given clip on Plugin.controlGameObject.
 */
using System.Linq;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class AudioAnimationTests
	{
		/// <summary>
		/// A program per step, each on its own object, run as a button's onClick would run it.
		/// </summary>
		private static Program Step<T>(string name, params object[] fields) where T : Action
		{
			// Each step gets an object of its own, so its Program holds just the one action Add
			// puts there; fields are given to Add as name and value pairs.
			GameObject go = new GameObject(name);
			Program program = go.AddComponent<Program>();
			Add<T>(go, fields);
			return program;
		}

		private static AudioSource Source(AudioClip clip)
		{
			// Single throws when no pooled source holds the clip, or when more than one does, so
			// every lookup also checks that a clip is played by exactly one source.
			return Plugin.controlGameObject.GetComponents<AudioSource>().Single(s => s.clip == clip);
		}

		[Fact]
		public void MusicChangesWithAFadeAndStops()
		{
			New();
			AudioClip menu = new AudioClip("Menu"), battle = new AudioClip("Battle");
			Program playMenu = Step<PlayMusic>("Menu", "_audioClip", menu, "_volume", 0.8f);
			Program playBattle = Step<PlayMusic>("Battle", "_audioClip", battle, "_fading", 0.1f);
			Program stop = Step<StopMusic>("Stop");

			Play();
			playMenu.Execute();
			Assert.True(Source(menu).isPlaying);
			// The menu music keeps the 0.8 it was given and loops although no _loop was set.
			Assert.Equal(0.8f, Source(menu).volume);
			Assert.True(Source(menu).loop);

			playBattle.Execute();
			// Two frames in, both tracks still play: the menu is below its 0.8 and the battle
			// music is between 0.1 and 0.9, so the two cross-fade rather than switch.
			Host.Frames(2);
			Assert.True(Source(menu).isPlaying);
			Assert.InRange(Source(menu).volume, 0.1f, 0.7f);
			Assert.InRange(Source(battle).volume, 0.1f, 0.9f);
			// Six more frames end the fade: the old track has stopped and the new one has reached
			// 1, its volume when no _volume is given.
			Host.Frames(6);
			Assert.False(Source(menu).isPlaying);
			Assert.True(Source(battle).isPlaying);
			Assert.Equal(1f, Source(battle).volume);

			stop.Execute();
			Assert.False(Source(battle).isPlaying);
		}

		[Fact]
		public void MusicWithoutFadingSwitchesAtOnceAndStopMusicCanFadeOut()
		{
			New();
			AudioClip a = new AudioClip("A"), b = new AudioClip("B");
			Program playA = Step<PlayMusic>("A", "_audioClip", a);
			// A _volume of 3 is expected to end up as 1, the top of the volume range, and _loop
			// false is expected to turn looping off.
			Program playB = Step<PlayMusic>("B", "_audioClip", b, "_volume", 3f, "_loop", false);
			Program fadeOut = Step<StopMusic>("Stop", "_fading", 0.1f);

			Play();
			playA.Execute();
			// Without _fading, B takes over within the Execute call: A is already stopped before
			// any frame passes.
			playB.Execute();
			Assert.False(Source(a).isPlaying);
			Assert.True(Source(b).isPlaying);
			Assert.Equal(1f, Source(b).volume);
			Assert.False(Source(b).loop);

			// StopMusic with _fading lowers the volume over frames and stops the track only when
			// the fade ends: after two frames it still plays below 1, and after six more it has
			// stopped.
			fadeOut.Execute();
			Host.Frames(2);
			Assert.True(Source(b).isPlaying);
			Assert.True(Source(b).volume < 1f);
			Host.Frames(6);
			Assert.False(Source(b).isPlaying);
		}

		[Fact]
		public void SoundsPlayFromTheirSourceOrThePoolAndTakeTheEffectsMute()
		{
			New();
			AudioClip shot = new AudioClip("Shot");
			GameObject gun = new GameObject("Gun");
			AudioSource source = gun.AddComponent<AudioSource>();
			gun.AddComponent<OnStart>();
			// FxMute is set first, and the test expects both sounds started after it, on the gun's
			// own source and on a pooled one, to be muted.
			Add<SetAudioProperty>(gun, "_property", SetAudioProperty.Property.FxMute, "_fxMute", true);
			Add<PlaySoundAtSource>(gun, "_audioSource", source, "_volume", 0.5f, "_loop", true);
			Add<PlaySound>(gun, "_audioClip", shot);
			Program stop = Step<StopSoundAtSource>("Stop", "_audioSource", source);

			Play();
			Assert.True(source.isPlaying);
			Assert.Equal(0.5f, source.volume);
			Assert.True(source.loop);
			Assert.True(source.mute);
			// PlaySound names no source, so its clip is looked up among the pooled sources; the
			// loop set on the gun's source does not carry over to it.
			AudioSource pooled = Source(shot);
			Assert.True(pooled.isPlaying);
			Assert.True(pooled.mute);
			Assert.False(pooled.loop);

			stop.Execute();
			Assert.False(source.isPlaying);
		}

		[Fact]
		public void MuteToggledTwiceRestoresTheVolume()
		{
			New();
			GameObject go = new GameObject("Options");
			Variable muted = Var(go, "Muted", DataType.Boolean);
			// Volume starts at 0.4; Muted is left at its default until the Read step fills it.
			Variable volume = Var(go, "Volume", DataType.Float, 0.4f);
			go.AddComponent<OnStart>();
			Add<SetAudioProperty>(go, "_property", SetAudioProperty.Property.Volume, "_valueVar", volume);
			Program toggle = Step<ToggleAudioMute>("Toggle");
			Program read = Step<GetAudioProperty>("Read", "_property", GetAudioProperty.Property.Mute, "_output", muted);
			AudioCondition isMuted = new GameObject("Condition").AddComponent<AudioCondition>();

			Play();
			Assert.Equal(0.4f, AudioListener.volume);
			// The first toggle drops the listener volume to 0 and the second brings back 0.4, so
			// the volume from before muting has to be kept between the two toggles; an
			// AudioCondition with no fields set is expected to be true while muted.
			toggle.Execute();
			read.Execute();
			Assert.Equal(0f, AudioListener.volume);
			Assert.True(muted.boolValue);
			Assert.True(isMuted.Evaluate());

			toggle.Execute();
			read.Execute();
			Assert.Equal(0.4f, AudioListener.volume);
			Assert.False(muted.boolValue);
			Assert.False(isMuted.Evaluate());
		}

		[Fact]
		public void AudioSourcePropertiesAreSetAndReadThroughVariables()
		{
			New();
			GameObject go = new GameObject("Speaker");
			AudioSource source = go.AddComponent<AudioSource>();
			Variable input = Var(go, "In", DataType.Enum, AudioRolloffMode.Linear);
			Variable output = Var(go, "Out", DataType.Enum);
			Variable playing = Var(go, "Playing", DataType.Boolean);
			// Starting Playing at true makes the later false proof that the IsPlaying get wrote
			// it, since the source has no clip and never plays.
			playing.boolValue = true;
			go.AddComponent<OnStart>();
			// The set comes before the get, so RolloffMode is read back as the Linear just written
			// from In.
			Add<SetAudioSourceProperty>(go, "_property", SetAudioSourceProperty.Property.RolloffMode, "_valueVar", input);
			Add<GetAudioSourceProperty>(go, "_property", GetAudioSourceProperty.Property.RolloffMode, "_output", output);
			Add<GetAudioSourceProperty>(go, "_property", GetAudioSourceProperty.Property.IsPlaying, "_output", playing);

			Play();
			Assert.Equal(AudioRolloffMode.Linear, source.rolloffMode);
			Assert.Equal(AudioRolloffMode.Linear, output.enumValue);
			Assert.False(playing.boolValue);
		}

		[Fact]
		public void AnAnimatorStateIsNamedAndItsConditionHolds()
		{
			New();
			GameObject hero = new GameObject("Hero");
			Animator animator = hero.AddComponent<Animator>();
			Variable state = Var(hero, "State", DataType.String, "Run");
			hero.AddComponent<OnStart>();
			Add<SetAnimatorState>(hero, "_target", animator, "_stateVar", state);
			// The condition names the state with its layer, Base Layer.Run, yet IsName with just
			// Run also holds, so both forms are expected to match the same state.
			AnimatorStateCondition isRunning = Add<AnimatorStateCondition>(hero, "_animator", animator, "_state", "Base Layer.Run");
			AnimatorStateCondition notIdle = Add<AnimatorStateCondition>(hero, "_animator", animator, "_state", "Idle",
				"_comparison", AnimatorStateCondition.Comparison.IsNotEqualTo);

			// Before Play the set action has not run, so the state condition is false.
			Assert.False(isRunning.Evaluate());
			Play();
			Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
			Assert.True(isRunning.Evaluate());
			Assert.True(notIdle.Evaluate());
		}

		[Fact]
		public void PlayAnimationPlaysTheClipAtItsSpeedOrTheAnimatorState()
		{
			New();
			GameObject door = new GameObject("Door");
			Animation animation = door.AddComponent<Animation>();
			AnimationClip open = new AnimationClip { name = "Open" };
			animation.AddClip(open, "Open");
			animation.AddClip(new AnimationClip(), "Close");
			Animator animator = door.AddComponent<Animator>();
			door.AddComponent<OnStart>();
			// The speed of 2 is expected on every clip of the Animation, not only on the one
			// played, as the Close speed check shows; Loop goes to the component's wrapMode.
			Add<PlayAnimation>(door, "_anim", animation, "_clip", open, "_speed", 2f, "_wrapMode", WrapMode.Loop);
			Add<PlayAnimation>(door, "_targetType", PlayAnimation.TargetType.Animator, "_animator", animator, "_stateName", "Opened");

			Play();
			Assert.True(animation.IsPlaying("Open"));
			Assert.Equal(WrapMode.Loop, animation.wrapMode);
			Assert.Equal(2f, animation["Open"].speed);
			Assert.Equal(2f, animation["Close"].speed);
			Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Opened"));
		}

		[Fact]
		public void AnAgentIsSentToATransformOrAPoint()
		{
			New();
			GameObject guard = new GameObject("Guard");
			NavMeshAgent agent = guard.AddComponent<NavMeshAgent>();
			GameObject post = new GameObject("Post");
			post.transform.position = new Vector3(4, 0, 2);
			Variable point = Var(guard, "Point", DataType.Vector3, new Vector3(-1, 0, 7));
			Program toPost = guard.AddComponent<Program>();
			// This action sets no _agent, yet the test expects it to move the agent on its own
			// object towards the Post transform's position.
			Add<SetNavMeshAgentDestination>(guard, "_destinationTransform", post.transform);
			Program toPoint = Step<SetNavMeshAgentDestination>("Patrol", "_agent", agent,
				"_destinationType", SetNavMeshAgentDestination.DestinationType.Vector3, "_destinationVar", point);

			Play();
			toPost.Execute();
			Assert.Equal(new Vector3(4, 0, 2), agent.destination);
			toPoint.Execute();
			Assert.Equal(new Vector3(-1, 0, 7), agent.destination);
		}

		/// <summary>
		/// The controller a sound action starts keeps its pooled sources on the control object,
		/// which it moves to the listener it found; after a level load it follows the one left.
		/// </summary>
		[Fact]
		public void TheAudioControllerFollowsTheListenerAcrossALevelLoad()
		{
			New();
			Application.levels.Add("Level");
			GameObject ears = new GameObject("Ears");
			ears.transform.position = new Vector3(1, 2, 3);
			ears.AddComponent<AudioListener>();
			GameObject player = new GameObject("Player");
			player.transform.position = new Vector3(-4, 0, 0);
			player.AddComponent<AudioListener>();
			// Before the load the control object is expected at Ears, (1, 2, 3); only Player is
			// kept through the load, so afterwards it should be at (-4, 0, 0).
			Object.DontDestroyOnLoad(player);
			Program shot = Step<PlaySound>("Shot", "_audioClip", new AudioClip("Shot"));

			Play();
			shot.Execute();
			Host.Frame();
			Assert.Single(Object.FindObjectsOfType<AudioController>());
			// One sound is enough to create a single AudioController and a pool of ten sources on
			// the control object.
			Assert.Equal(10, Plugin.controlGameObject.GetComponents<AudioSource>().Length);
			Assert.Equal(new Vector3(1, 2, 3), Plugin.controlGameObject.transform.position);
			Application.LoadLevel(0);
			Host.Frame();
			Assert.Equal(new Vector3(-4, 0, 0), Plugin.controlGameObject.transform.position);
		}

		[Fact]
		public void ClearParticlesClearsTheSystemOrTheEmitterAVariableHolds()
		{
			New();
			GameObject smoke = new GameObject("Smoke");
			ParticleSystem system = smoke.AddComponent<ParticleSystem>();
			ParticleEmitter emitter = smoke.AddComponent<ParticleEmitter>();
			Variable held = Var(smoke, "Emitter", DataType.Object, emitter);
			smoke.AddComponent<OnStart>();
			Add<ClearParticles>(smoke, "_targetSystem", system);
			// The second action reads the emitter from an Object variable; each target is cleared
			// exactly once at start.
			Add<ClearParticles>(smoke, "_targetType", ClearParticles.TargetType.Emitter, "_targetVar", held);

			Play();
			Assert.Equal(1, system.clearCount);
			Assert.Equal(1, emitter.clearCount);
		}
	}
}
