/*
 * Builds the three store scenes, registered as build indices 14, 15 and 16, by creating their
 * objects in code and wiring each store controller's public fields to them as a scene file would.
 * Each scene starts with an AdsManager and a Canvas object. Its labels, images and buttons hang
 * under the Canvas, so their paths begin with "Canvas/".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterStores()
	{
		// older store: the shown helicopter is the active one tagged Player, prices by name
		Host.AddScene(14, "store", () => {
			Ads();
			GameObject ui = Obj("Canvas");
			StoreController s = Obj<StoreController>("Store");
			s.text = Label("Message", ui);
			s.DollarText = Label("Cash", ui);
			s.Price = Label("Price", ui, "Price : ");
			foreach (string n in new[] { "Gunship", "Tiger", "Cobra", "havoc" })
				Obj(n, null, "Player").SetActive(n == "Gunship");
		});

		// store1: the five helicopters behind the plate, name, price and the speed, shield and missile bars
		Host.AddScene(15, "store1", () => {
			Ads();
			Obj<Camera>("Main Camera", null, "MainCamera");
			Obj<AudioSource>("BGMusic");
			GameObject ui = Obj("Canvas");
			StoreController1 s = Obj<StoreController1>("Store");
			// The five helicopters are root objects, all created inactive.
			s.helis = new[] { "Viper", "Atak", "Mi17", "Apache", "Havoc" }.Select(n => Panel(n, null, false)).ToArray();
			s.plate = Obj<Animator>("Plate");
			s.TopBar = Obj("TopBar", ui);
			// The cash label hangs under TopBar, so its path is Canvas/TopBar/Cash.
			s.dollartext = Label("Cash", s.TopBar);
			s.JetName = Label("JetName", ui);
			s.jetPrice = Label("Price", ui);
			s.play = Obj<Button>("PlayButton", ui).gameObject;
			s.buy = Obj<Button>("BuyButton", ui).gameObject;
			s.NextButton = Obj<Button>("NextButton", ui).gameObject;
			s.PreviousButton = Obj<Button>("PreviousButton", ui).gameObject;
			s.Speed = Obj<Image>("Speed", ui);
			s.Sheild = Obj<Image>("Sheild", ui);
			s.Missiles = Obj<Image>("Missiles", ui);
			s.Soundaudio = new[] { Obj<AudioSource>("ClickSound", ui) };
			// One float slot for the one click sound.
			s.Soun = new float[1];
			s.PurchaseBundle = Obj<Image>("PurchaseBundle", ui).gameObject;
			s.PurchaseBundle.SetActive(false);
		});

		// store2: stats and price by helicopter name, purchase/play button, upgrade
		Host.AddScene(16, "store2", () => {
			Ads();
			GameObject ui = Obj("Canvas");
			StoreController2 s = Obj<StoreController2>("Store");
			// These are seven objects, all inactive. The last two, Text and Chinook, go into no
			// field and can be reached only by name.
			GameObject[] h = new[] { "Gunship", "Tiger", "Cobra", "havoc", "mi17showcase", "Text", "Chinook" }.Select(n => Panel(n, null, false)).ToArray();
			s.Appache = h[0];
			s.Tiger = h[1];
			s.Cobra = h[2];
			s.Havoc = h[3];
			s.Mi17 = h[4];
			s.text = Label("Message", ui);
			s.DollarText = Label("Cash", ui);
			s.Price = Label("Price", ui, "Price : ");
			s.Life = Label("Life", ui);
			s.Speed = Label("Speed", ui);
			s.MissileCpacity = Label("Missiles", ui);
			s.play = new Sprite { name = "play" };
			s.Purchs = new Sprite { name = "purchase" };
			// The Image and the Button share this object.
			s.purchse = Obj<Image>("PurchaseButton", ui).gameObject.AddComponent<Button>();
			s.Upgrade = Obj<Button>("UpgradeButton", ui);
			s.PriceTag = Obj<Image>("PriceTag", ui).gameObject;
			s.CommingSoon = Label("CommingSoon", ui, "Coming soon").gameObject;
			s.RateUs = Obj<Image>("RateUs", ui).gameObject;
			s.Videodialog = Obj<Image>("Videodialog", ui).gameObject;
			// The three popups start hidden.
			foreach (GameObject g in new[] { s.CommingSoon, s.RateUs, s.Videodialog })
				g.SetActive(false);
		});
	}
}
