/*
 * Runs the radar scene in play mode through the test host and checks what gets drawn. The tests
 * cover the radar face and blips, zoom scaling, the show and hide actions, manual placement,
 * always-shown blips, losing the center object and rotation by its heading. WithEnemies adds an
 * Enemy blip type with two objects: one 10 units right of the player and one 190 units away. Each
 * test builds the scene and enters play mode, then runs frames and looks at the draws by texture
 * name.
 */
using System.Linq;
using UnityEngine;
using WeldeVan.RadarBuilder2D;
using WeldeVan.RadarBuilder2D.Editor;
using Xunit;
using static Games.Tests.Radar.RadarScene;

namespace Games.Tests.Radar
{
	public class RadarTests
	{
		private static _2DRadar WithEnemies(RadarAction action = RadarAction.None, RadarPositioning positioning = RadarPositioning.Snap)
		{
			_2DRadar radar = Build(action, positioning);
			radar._RadarBlips.Add(new TwoDimentionalRadarBlips { Tag = "Enemy", IsActive = true, icon = Sprite("enemy"), BlipSize = 8 });
			Tagged("Near", "Enemy", new Vector3(20, 0, 10));
			Tagged("Far", "Enemy", new Vector3(200, 0, 10));
			return radar;
		}

		[Fact]
		public void BlipInRangeIsDrawnAtItsOffsetTimesZoomAndOneOutOfRangeIsNot()
		{
			WithEnemies();
			Host.EnterPlayMode();
			Frames(1);

			// Snapped top right on 1024 x 768: center (921.5, 102.5); 10 units to the right at zoom 2 is 20 pixels.
			DrawCall radar = Drawn("radar").Single();
			Assert.Equal(new Rect(819, 0, 205, 205), radar.rect);
			DrawCall blip = Drawn("enemy").Single();
			// The 8-pixel blip is centered on its spot: x = 921.5 + 20 − 4 = 937.5 and y = 102.5 −
			// 4 = 98.5. Far is 190 units × 2 = 380 pixels out, past the 102.5-pixel radius, so it
			// is not drawn.
			Assert.Equal(new Rect(937.5f, 98.5f, 8, 8), blip.rect);
		}

		[Theory]
		[InlineData(RadarAction.None)]
		[InlineData(RadarAction.Zoom)]
		[InlineData(RadarAction.Bounce)]
		public void ResizingActionsGrowTheRadarWhenShownAndRemoveItWhenHidden(RadarAction action)
		{
			_2DRadar radar = WithEnemies(action);
			Host.EnterPlayMode();
			Frames(150);
			// After 150 frames, each of the three actions has the radar at or near its full 205
			// pixels.
			Assert.InRange(Drawn("radar").Last().rect.width, 200, 205);

			radar._RadarDesign.ShowRadar = false;
			Frames(150);
			// This extra frame, with the record cleared, shows that once hidden neither the face
			// nor the blips are drawn any more.
			Frames(1);
			Assert.Empty(Drawn("radar"));
			Assert.Empty(Drawn("enemy"));
		}

		[Fact]
		public void FadeKeepsTheFullSizeAndRaisesThenLowersTheAlpha()
		{
			_2DRadar radar = WithEnemies(RadarAction.Fade);
			Host.EnterPlayMode();
			Frames(1);
			float early = Drawn("radar").Last().color.a;
			Frames(200);
			DrawCall shown = Drawn("radar").Last();
			// Fade touches only the alpha. The width stays at 205 while the alpha rises over 200
			// shown frames and falls over 200 hidden ones, and the face is still drawn while it
			// fades out.
			Assert.Equal(205, shown.rect.width);
			Assert.True(shown.color.a > early);

			radar._RadarDesign.ShowRadar = false;
			Frames(200);
			DrawCall hidden = Drawn("radar").Last();
			Assert.Equal(205, hidden.rect.width);
			Assert.True(hidden.color.a < shown.color.a);
		}

		[Fact]
		public void ManualPlacementKeepsTheUsersRectAndCentersOnTheFullSizeWhileZooming()
		{
			_2DRadar radar = WithEnemies(RadarAction.Zoom, RadarPositioning.Manual);
			// The zero size is ignored; only the position (100, 50) is used, as the corner that
			// the center is measured from.
			radar._RadarDesign.RadarRect = new Rect(100, 50, 0, 0);
			Host.EnterPlayMode();
			Frames(1);

			// The center is the rect's position plus half the full diameter, whatever the current size.
			DrawCall growing = Drawn("radar").Last();
			Assert.True(growing.rect.width < 205);
			// 100 + 205 / 2 = 202.5 and 50 + 205 / 2 = 152.5.
			Assert.Equal(202.5f, growing.rect.x + growing.rect.width / 2, 3);
			Assert.Equal(152.5f, growing.rect.y + growing.rect.height / 2, 3);
			// The design's RadarRect takes on the current drawn size.
			Assert.Equal(new Vector2(growing.rect.width, growing.rect.height), radar._RadarDesign.RadarRect.size);
		}

		[Fact]
		public void AlwaysShownBlipStaysPinnedAtItsLastSpotOnceOutOfRange()
		{
			_2DRadar radar = Build();
			radar._RadarBlips.Add(new TwoDimentionalRadarBlips { Tag = "Pickup", IsActive = true, icon = Sprite("pickup"), BlipSize = 6, IsAlwaysShow = true });
			radar._RadarBlips.Add(new TwoDimentionalRadarBlips { Tag = "Enemy", IsActive = true, icon = Sprite("enemy"), BlipSize = 6 });
			GameObject pickup = Tagged("Pickup", "Pickup", new Vector3(0, 0, 30));
			GameObject enemy = Tagged("Enemy", "Enemy", new Vector3(0, 0, 30));
			Host.EnterPlayMode();
			Frames(1);
			// Both objects sit at offset (−10, 20) from the player, about 22.4 units or 44.7
			// pixels at zoom 2, inside the radius, so each is drawn once.
			Rect spot = Drawn("pickup").Single().rect;
			Assert.Single(Drawn("enemy"));

			pickup.transform.position = new Vector3(500, 0, 500);
			enemy.transform.position = new Vector3(500, 0, 500);
			Frames(1);
			// Out of range, the always-shown blip stays at its last in-range rect while the plain
			// one disappears. That spot is stored as HoldingPosition[0] of the blip type.
			Assert.Equal(spot, Drawn("pickup").Single().rect);
			Assert.Empty(Drawn("enemy"));
			Assert.Equal(spot.position, radar._RadarBlips[0].HoldingPosition[0]);

			// A second object of the tag appears in range: the first blip keeps its pinned spot.
			Tagged("Pickup 2", "Pickup", new Vector3(10, 0, 20));
			Frames(1);
			Frames(1);
			Assert.Equal(2, Drawn("pickup").Length);
			Assert.Contains(spot, Drawn("pickup").Select(c => c.rect));

			// One that has never been in range has no spot to be pinned at and is not drawn.
			Tagged("Pickup 3", "Pickup", new Vector3(500, 0, 500));
			Frames(1);
			Assert.Equal(2, Drawn("pickup").Length);
		}

		[Fact]
		public void RadarWithoutItsCenterObjectDrawsOnlyItsFaceUntilOneIsTaggedAgain()
		{
			_2DRadar radar = WithEnemies();
			radar._RadarDesign.CanRotate = true;
			radar._RadarDesign.OptionalTexture = Sprite("overlay");
			Host.EnterPlayMode();
			Frames(1);
			Object.DestroyImmediate(GameObject.FindGameObjectWithTag("Player"));
			Frames(1);
			Assert.Single(Drawn("radar"));
			Assert.Single(Drawn("overlay"));
			Assert.Empty(Drawn("enemy"));

			// Tagging a new object as Player is enough for the blips to be drawn again on the next
			// frame.
			Tagged("New Player", "Player", new Vector3(10, 0, 10));
			Frames(1);
			Assert.Single(Drawn("enemy"));
		}

		[Fact]
		public void BlipsTurnAroundTheRadarCenterByTheCenterObjectsHeading()
		{
			WithEnemies();
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
			Host.EnterPlayMode();
			Frames(1);

			// The heading is read after the blips are drawn, so the second pass shows it: -90 degrees.
			DrawCall blip = Drawn("enemy").Last();
			Assert.Equal(-90, blip.angle, 3);
			Assert.Equal(921.5f, blip.center.x, 3);
			// The Near blip, 20 pixels right of the center when unrotated, ends up 20 pixels above
			// it, at (921.5, 82.5).
			Assert.Equal(102.5f - 20, blip.center.y, 3);
		}
	}
}
