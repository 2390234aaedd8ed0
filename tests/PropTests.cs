/*
 * Builds single objects with one prop script each, then steps frames and checks how the script
 * moves, rotates, scales or destroys them. The `Range` helper samples a value after each frame to
 * find how far an oscillating prop swings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PropTests : Harness
{
	// Runs frames and returns the lowest and highest value seen.
	static (float min, float max) Range(Func<float> value, int frames)
	{
		// Starting at the opposite extremes lets the first sample replace both; with 0 frames the
		// result is (MaxValue, MinValue).
		float min = float.MaxValue, max = float.MinValue;
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(0.05f);
			(min, max) = (Math.Min(min, value()), Math.Max(max, value()));
		}
		return (min, max);
	}

	[Fact]
	public void HelpWaitsSlidesRightThenGoes()
	{
		var help = Make("help", 0, 0, 0, typeof(Help));
		Run(3.9f);
		// At 3.9 s the help has not moved yet; by 5.0 s it is between 13 and 16, and it is
		// destroyed by 7.1 s.
		Assert.Equal(0, help.transform.localPosition.x);
		Run(1.1f);
		Assert.InRange(help.transform.localPosition.x, 13, 16);
		Run(2.1f);
		Assert.False(help);
	}

	[Fact]
	public void HeroRandomPosPicksIntegerSpotsInRange()
	{
		var hero = Make("hero", 0, 2, 0, typeof(HeroRandomPos)).transform;
		var spots = new HashSet<(float, float)>();
		for (int i = 0; i < 50; i++)
		{
			Engine.Frame(0.05f);
			var p = hero.position;
			// Flooring leaves x unchanged only when x is a whole number.
			Assert.Equal(Math.Floor(p.x), p.x);
			Assert.InRange(p.x, -6, 5);
			Assert.InRange(p.z, -4, 3);
			Assert.Equal(2, p.y);
			spots.Add((p.x, p.z));
		}
		Assert.True(spots.Count > 1);
	}

	[Fact]
	public void LightEffectShrinksAndGoesBelowOne()
	{
		var light = Make("light", 0, 0, 0, typeof(LightEffect));
		light.transform.localScale = new Vector3(3, 3, 3);
		light.GetComponent<LightEffect>().speed = 1;
		Run(1);
		// From scale 3 at speed 1, x and z reach 2 after one second, while y differs.
		Assert.Equal("(2.00, 2.34, 2.00)", light.transform.localScale.ToString());
		Run(1.1f);
		// `Assert.False` on a destroyed `GameObject` relies on Unity's overloaded bool conversion.
		Assert.False(light);
	}

	[Fact]
	public void RotateXSwingsBetween60And70()
	{
		var prop = Make("prop", 0, 0, 0, typeof(RotateX)).transform;
		// The prop starts at 65, midway between the 60 and 70 limits, and turns at 20 per unit of
		// time.
		prop.localEulerAngles = new Vector3(65, 0, 0);
		prop.GetComponent<RotateX>().spd = 20;
		var (min, max) = Range(() => prop.localEulerAngles.x, 60);
		Assert.InRange(min, 59, 60);
		Assert.InRange(max, 70, 71);
	}

	[Fact]
	public void RotateZSpins80DegreesASecond()
	{
		var prop = Make("prop", 0, 0, 0, typeof(RotateZ)).transform;
		Run(1);
		// Compared to 1 decimal place, after a 1 s run.
		Assert.Equal(80, prop.localEulerAngles.z, 1);
	}

	[Fact]
	public void MoveZetMovesBetweenPlusAndMinusHalf()
	{
		var prop = Make("prop", 0, 0, 0, typeof(MoveZet)).transform;
		prop.GetComponent<MoveZet>().spd = 1;
		var (min, max) = Range(() => prop.localPosition.z, 60);
		Assert.InRange(min, -0.55f, -0.5f);
		Assert.InRange(max, 0.5f, 0.55f);
	}

	[Fact]
	public void SkinEasesTowardItsFormerParent()
	{
		var main = Make("turret", 1, 0, 0);
		var skin = Scenes.Make("skin", main.transform, 0, 0, 0, typeof(SkinRotate)).transform;
		// After one frame the skin is detached from "turret".
		Engine.Frame(0.05f);
		Assert.Null(skin.parent);
		main.transform.eulerAngles = new Vector3(0, 90, 0);
		main.transform.position = new Vector3(2, 0, 0);
		Engine.Frame(0.05f);
		// After the parent turns to 90, the skin covers half the gap, 45, in one frame, but its
		// position follows the former parent exactly.
		Assert.Equal(45, skin.eulerAngles.y, 1);
		Assert.Equal(2, skin.position.x);
	}
}
