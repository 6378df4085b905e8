/*
 * xUnit tests that start the game through Play, drive it with scripted frames, clicks, collisions
 * and triggers, and check the time-driven effects: the menu title slide and loading dots, and in a
 * race the cloud spin, camera moves and shake, FPS text, steering animator and star animation.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void MenuEffectsSlideTheTitleInAndCountTheLoadingDots()
	{
		Play.Start();
		Transform title = Play.Obj("Title").transform;
		Play.Run("frames 20");
		Assert.Equal(300, title.localPosition.y);
		Play.Run("frames 20");
		Assert.Equal(200, title.localPosition.y);
		Play.Run("click RescueOnClick", "frames 20");
		Assert.Equal(" . ", Play.Text("Dots"));
		GameObject loading = Play.Obj("Anchor-Loading");
		// The loading anchor is switched off and on before the next frames, so the two-dot text is
		// read after it was enabled again.
		loading.SetActive(false);
		loading.SetActive(true);
		Play.Run("frames 16");
		Assert.Equal(" .  . ", Play.Text("Dots"));
	}

	[Fact]
	public void RaceEffectsSpinMoveCountAnimateAndShake()
	{
		Play.Start();
		Play.Race(1, 1);
		string said = Play.Run("frames 50", "mouseup 1", "mouseup 0", "send Mini_Cooper moveLeft", "click PauseOnClick");
		Assert.Contains("Paused", said);
		Assert.InRange(Play.Obj("Cloud").transform.eulerAngles.y, 5f, 5.5f);
		Transform camera = Play.Obj("Main Camera").transform;
		Assert.Equal(new Vector3(0, 5, -12), camera.position);
		Assert.Equal("50.00", Play.Get<GUIText>("FPS").text);
		Animator animator = Play.Get<Animator>("Mini_Cooper");
		Assert.True(animator.bools["Left"]);
		Assert.False(animator.bools["Right"] || animator.bools["Center"]);

		// The collision at speed 3 moves the camera, and eight frames after the car stops it is
		// still off its rest position.
		Play.Run("velocity Mini_Cooper 3 0 0", "frames 1", "collide Mini_Cooper Traffic", "velocity Mini_Cooper 0 0 0", "frames 8");
		Assert.NotEqual(new Vector3(0, 5, -12), camera.position);
		Play.Run("mouseup 1", "frames 20");
		Assert.Equal(new Vector3(0, 5, -14), camera.position);

		for (int i = 1; i <= 3; i++) Play.Run("trigger Mini_Cooper WayPoint_" + i);
		Play.Run("velocity Mini_Cooper 3 0 0", "frames 1", "collide Mini_Cooper Traffic", "velocity Mini_Cooper 0 0 0", "frames 8");
		Assert.NotEqual(new Vector3(0, 5, -14), camera.position);
		Play.Run("trigger Mini_Cooper WayPoint_4");
		AnimateStar star = Play.Get<AnimateStar>("Star");
		Play.Run("frames 20");
		Assert.InRange(star.transform.localScale.x, 0.75f, 0.85f);
		Play.Run("frames 40");
		Assert.Equal(new Vector3(0, 5, -14), camera.position);
		Assert.True(star.increaseX);
		Assert.Equal(30, star.transform.eulerAngles.z, 1);
	}
}
