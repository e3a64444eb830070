/*
 * Test single scripts without a Host: each builds a GameObject by hand, calls Awake, Start and
 * Update directly and sets Time itself, so each Update sees exactly the time and deltaTime the
 * test set last.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts share the engine's static state (time, input, levels, PlayerPrefs).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests {
	static void Frame (float time, float deltaTime) {
		Time.time = time;
		Time.deltaTime = deltaTime;
	}

	[Fact]
	public void ButtonReportsPressesInsideItsRectangleAndTogglesItsLook () {
		GameObject gameObject = new GameObject("Button");
		gameObject.transform.position = new Vector3(2, 0, 0);
		MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
		Texture off = new Texture { name = "off" }, on = new Texture { name = "on" };
		renderer.material.mainTexture = off;
		UI_Button button = gameObject.AddComponent<UI_Button>();
		button.pressedStateTexture = on;
		button.Awake();

		// The button sits at x 2 with unit scale: 1.4 misses, while 2.4,-0.4 hits even with z at
		// 7, so depth plays no part.
		Assert.False(button.IsPressed(new Vector3(1.4f, 0, 0)));
		Assert.Same(off, renderer.material.mainTexture);
		// Each press flips the look: off to on here, back to off on the next.
		Assert.True(button.IsPressed(new Vector3(2.4f, -0.4f, 7)));
		Assert.Same(on, renderer.material.mainTexture);
		Assert.True(button.IsPressed(new Vector3(2, 0, 0)));
		Assert.Same(off, renderer.material.mainTexture);

		button.SwapTextures();
		Assert.Same(on, renderer.material.mainTexture);
		Assert.Same(on, button.GetDefaultTexture());
		button.IsPressed(new Vector3(2, 0, 0));
		Assert.Same(off, renderer.material.mainTexture);

		// With no pressed texture a press is still reported but the look stays.
		button.pressedStateTexture = null;
		Assert.True(button.IsPressed(new Vector3(2, 0, 0)));
		Assert.Same(off, renderer.material.mainTexture);
	}

	[Fact]
	public void TextAnimatorShowsGrowsAndHidesItsText () {
		GameObject gameObject = new GameObject("Points");
		gameObject.transform.localScale = new Vector3(1, 1, 1);
		MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
		TextMesh textMesh = gameObject.AddComponent<TextMesh>();
		Simple3DTextAnimator animator = gameObject.AddComponent<Simple3DTextAnimator>();
		animator.firstPartOfText = "+";
		animator.stayOnScreenDelay = 1;
		animator.scalingSpeed = 5;
		animator.Start();
		Assert.False(renderer.enabled);

		Frame(10, 0.1f);
		animator.Show("5");
		Assert.Equal("+5", textMesh.text);
		Assert.True(animator.IsEnabled());
		Assert.Equal(0, gameObject.transform.localScale.x);
		animator.Update();
		// One Update at scalingSpeed 5 and deltaTime 0.1 grows the scale from 0 to 0.5.
		Assert.Equal(0.5f, gameObject.transform.localScale.y, 3);
		// A Show while the text is still up leaves it as it was.
		animator.Show("9");
		Assert.Equal("+5", textMesh.text);
		for(int i = 0; i < 3; i++)
			animator.Update();
		Assert.True(gameObject.transform.localScale.x >= 1);

		// 11.1 is past the show at time 10 plus the one-second stay, so this Update hides the
		// text.
		Frame(11.1f, 0.1f);
		animator.Update();
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void MeshAnimatorPlaysItsFirstAnimationThenHides () {
		GameObject gameObject = new GameObject("Mesh");
		MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
		SimpleMeshAnimator animator = gameObject.AddComponent<SimpleMeshAnimator>();
		animator.changeVisibility = true;
		// One animation: start at scale 1 and grow x by 2 a second for one second.
		animator.animations = new[] { new simpleAnimation { initialScale = new Vector3(1, 1, 1), duration = 1, scalingSpeed = new Vector3(2, 0, 0) } };
		renderer.enabled = false;

		Frame(0, 0.5f);
		animator.Start();
		Assert.True(renderer.enabled);
		Frame(0.5f, 0.5f);
		animator.Update();
		// 1 + 2 × 0.5 = 2 on x; y has no speed and stays 1.
		Assert.Equal(2, gameObject.transform.localScale.x);
		Assert.Equal(1, gameObject.transform.localScale.y);

		// At 1.5 the one-second animation is over: the scale holds at 2 and the renderer stays
		// shown until the next Update hides it.
		Frame(1.5f, 0.5f);
		animator.Update();
		Assert.Equal(2, gameObject.transform.localScale.x);
		Assert.True(renderer.enabled);
		animator.Update();
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void LoaderAsksForItsScene () {
		loadlevel loader = new GameObject("Loader").AddComponent<loadlevel>();
		loader.sceneName = "MainMenu";
		loader.Start();
		loader.Update();
		// The request stays in Application.levelToLoad, as no host is here to load it.
		Assert.Equal("MainMenu", Application.levelToLoad);
	}

	[Fact]
	public void SoundSwitchesLastAndMuteTheMusic () {
		PlayerPrefs.SetInt("Slicer_MusicEnabled", 1);
		PlayerPrefs.SetInt("Slicer_SoundsEnabled", 1);
		GameObject gameObject = new GameObject("Music");
		AudioSource music = gameObject.AddComponent<AudioSource>();
		SoundManager soundManager = gameObject.AddComponent<SoundManager>();
		soundManager.music = music;
		soundManager.Start();
		Assert.False(music.mute);

		soundManager.MusicSwitch();
		soundManager.SoundsSwitch();
		Assert.True(music.mute);

		// A second SoundManager, as the next level would build, reads the off settings saved above
		// in its Start.
		SoundManager nextScene = gameObject.AddComponent<SoundManager>();
		nextScene.music = new AudioSource();
		nextScene.Start();
		Assert.True(nextScene.music.mute);
		Assert.False(nextScene.GetMusicEnabled());
		Assert.False(nextScene.GetSoundsEnabled());

		nextScene.MusicSwitch();
		Assert.False(nextScene.music.mute);
		Assert.True(nextScene.GetMusicEnabled());
	}
}
