using System.Collections.Generic;
using UnityEngine;
using WeldeVan.RadarBuilder2D;
using Xunit;

namespace Games.Tests.Radar
{
	public class RadarHelperTests
	{
		[Fact]
		public void RectHelpersPlaceASizedRectInsideTheScreen()
		{
			Host.NewScene();
			Rect screen = PublicVariables.ScreenRect;
			Assert.Equal(new Rect(0, 0, 1024, 768), screen);
			// Centering: x = (1024 − 100) / 2 = 462 and y = (768 − 100) / 2 = 334; lower right is
			// 1024 − 100 = 924 and 768 − 100 = 668.
			Assert.Equal(new Rect(462, 334, 100, 100), screen.ToCenter(100, 100));
			Assert.Equal(new Rect(924, 668, 100, 100), screen.ToLowerRight(100, 100));
			// The first padding becomes x, and the second is added to the bottom placement: 668 +
			// 8 = 676.
			Assert.Equal(new Rect(5, 676, 100, 100), screen.ToLowerLeft(100, 100, 5, 8));
			Assert.Equal(new Rect(462, 0, 100, 100), screen.ToCenterTop(100, 100));
			// The middle-left and middle-right helpers keep the rect's origin and add the padding.
			Assert.Equal(new Rect(55, 147, 100, 60), new Rect(50, 20, 400, 300).ToCenterLeft(100, 60, 5, 7));
			// Left: x = 50 + 5 = 55 and y = 20 + (300 − 60) / 2 + 7 = 147. Right: x = 50 + 400 −
			// 100 + 5 = 355, with the same y.
			Assert.Equal(new Rect(355, 147, 100, 60), new Rect(50, 20, 400, 300).ToCenterRight(100, 60, 5, 7));
		}

		[Fact]
		public void ResizeTrimsOrPadsAndModifyAdds()
		{
			List<int> list = new List<int> { 1, 2, 3 };
			list.Resize(1);
			Assert.Equal(new[] { 1 }, list);
			// Resize cuts the list to the new length; when it grows the list, the new slots take
			// the second argument.
			list.Resize(3, 7);
			Assert.Equal(new[] { 1, 7, 7 }, list);
			Assert.Equal(5f, 2f.Modify(3f));
		}

		[Fact]
		public void BounceSettlesExactlyOnTheTargetAndResetsToZero()
		{
			DMMath bounce = new DMMath();
			float value = 0;
			int calls = 0;
			// The loop stops only when the value equals 100 exactly, so the asserts show that
			// Bounce lands on the target within 500 calls and not in a single step.
			for (; calls < 500 && value != 100; calls++)
			{
				value = bounce.Bounce(value, 100, 0.1f);
			}
			Assert.Equal(100, value);
			Assert.True(calls > 1);
			// With the last argument true, the call returns 0.
			Assert.Equal(0, bounce.Bounce(0, 0, 0, true));
		}

		[Fact]
		public void FadeGUISetsTheGuiColourAndStepsItsOpacity()
		{
			Host.NewScene();
			Host.Frame();
			Fade fade = new Fade();
			fade.FadeGUI(true, 1);
			Assert.Equal(new Color(1, 1, 1, 0), GUI.color);

			// Each call moves the opacity by smoothDeltaTime (0.02) times the speed; the colour lags behind.
			for (int i = 0; i < 9; i++) fade.FadeGUI(true, 1);
			// After ten raising calls the alpha is 0.16, not 10 × 0.02 = 0.2; five lowering calls
			// then bring it down only to 0.14.
			Assert.Equal(0.16f, GUI.color.a, 5);
			for (int i = 0; i < 5; i++) fade.FadeGUI(false, 1);
			Assert.Equal(0.14f, GUI.color.a, 5);
		}

		[Fact]
		public void CurrentEventsAndPixelTexturesFollowTheEngine()
		{
			Host.NewScene();
			Event.current = new Event { type = EventType.Repaint };
			Assert.Same(Event.current, CurrentEvent.evt());
			Assert.Equal(EventType.Repaint, CurrentRawEvent.evt());

			// The opacity replaces the colour's alpha, and the one-pixel textures are shared.
			Texture2D red = DrawPixelTexture.txture(Color.red, 0.5f);
			Assert.Equal(new Color(1, 0, 0, 0.5f), red.GetPixel(0, 0));
			// Asking again returns the same texture and repaints it, so the earlier reference now
			// reads blue.
			Assert.Same(red, DrawPixelTexture.txture(Color.blue));
			Assert.Equal(Color.blue, red.GetPixel(0, 0));

			DrawPixelTexture.txture(new Rect(1, 2, 3, 4), Color.green);
			// The Rect overload records exactly one draw through Graphics.DrawTexture, with the
			// given rect and a texture of the given colour.
			DrawCall call = Assert.Single(GUI.drawCalls);
			Assert.Equal("Graphics.DrawTexture", call.source);
			Assert.Equal(new Rect(1, 2, 3, 4), call.rect);
			Assert.Equal(Color.green, ((Texture2D)call.texture).GetPixel(0, 0));
			// Cleared so that later code does not see this repaint event.
			Event.current = null;
		}
	}
}
