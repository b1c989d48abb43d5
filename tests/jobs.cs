using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's statics and PlayerPrefs: they run one at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class jobs
{
	StringWriter output = new StringWriter();

	public jobs()
	{
		Engine.reset();
		Console.SetOut(output);
	}

	[Fact]
	public void menu_button_loads_its_scene()
	{
		GameObject ads = new GameObject("AdsObject");
		ads.tag = "Ads";
		Engine.objects.Remove(ads);
		GameObject button = new GameObject("New_tounament");
		button.AddComponent<GUITexture>();
		mainmenu m = button.AddComponent<mainmenu>();
		m.as_click = button.AddComponent<AudioSource>();
		m.btn = Status.New_tounament;
		m.AdsObject = ads;
		m.Loaing_window = new GameObject("loading_window");
		Engine.frame();
		Engine.click(m.gameObject);
		Assert.Equal("shop_football", Application.loadedLevelName);
	}
}
