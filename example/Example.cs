// Does the Unity host's part, since engine scenes are not written here: loads a game state, builds
// the scene objects that one canvas looks up, runs its frames and prints what each object shows.
// Usage: dotnet run -- <award|game|settings|stats|token> <state.json>
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;



public static class Example {
	private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

	public static void Main(string[] args) {
		if (args.Length != 2) {
			Console.Error.WriteLine("Usage: dotnet run -- <award|game|settings|stats|token> <state.json>");
			Environment.Exit(2);
		}
		LoadState(args[1]);
		MonoBehaviour canvas = BuildCanvas(args[0]);
		RunFrames(canvas, 2);
		foreach (GameObject obj in GameObject.sceneObjects) {
			if (obj.transform.parent == null) {
				Console.WriteLine(Describe(obj));
			}
		}
	}

	/// <summary>
	/// Sets each MainController and GP field named in the JSON file; a 2D table is an array of rows.
	/// </summary>
	public static void LoadState(string path) {
		using JsonDocument state = JsonDocument.Parse(File.ReadAllText(path));
		foreach (JsonProperty property in state.RootElement.EnumerateObject()) {
			FieldInfo field = typeof(MainController).GetField(property.Name) ?? typeof(GP).GetField(property.Name);
			if (field == null) {
				throw new InvalidDataException("Unknown state field: " + property.Name);
			}
			Type type = field.FieldType;
			if (type.IsArray && type.GetArrayRank() == 2) {
				Type elementType = type.GetElementType();
				Array rows = (Array)property.Value.Deserialize(elementType.MakeArrayType().MakeArrayType(), jsonOptions);
				Array table = Array.CreateInstance(elementType, rows.Length, rows.Length == 0 ? 0 : ((Array)rows.GetValue(0)).Length);
				for (int i = 0; i < rows.Length; i++) {
					Array row = (Array)rows.GetValue(i);
					for (int j = 0; j < row.Length; j++) {
						table.SetValue(row.GetValue(j), i, j);
					}
				}
				field.SetValue(null, table);
			}
			else {
				field.SetValue(null, property.Value.Deserialize(type, jsonOptions));
			}
		}
	}

	/// <summary>
	/// Replaces the scene with the objects that the named canvas looks up, adds its script and
	/// starts it, as Unity does before the first frame.
	/// </summary>
	public static MonoBehaviour BuildCanvas(string canvas) {
		GameObject.sceneObjects.Clear();
		MonoBehaviour script;
		switch (canvas) {
			case "award":
				Add<Text>("AwardStatusText", "AwardDescText");
				Add<Button>("ClaimAwardButton");
				for (int day = 1; day <= 15; day++) {
					Add<Button>("Day" + day.ToString("D2") + "Box").AddComponent<CanvasGroup>();
				}
				script = new GameObject("AwardCanvas").AddComponent<UpdateAwardCanvas>();
				break;
			case "game":
				AddBuyButtons(MainController.gameUpgradeList.FindAll(upgrade => upgrade.upgradeNumber > 0).Count);
				script = new GameObject("GameCanvas").AddComponent<UpdateGameCanvas>();
				break;
			case "token":
				AddBuyButtons(MainController.availableTokenTypes);
				script = new GameObject("TokenCanvas").AddComponent<UpdateTokenCanvas>();
				break;
			case "settings":
				Add<Text>("SettingsVersionText", "SettingsPlayFabIDText", "LocalSaveText", "VolumeDisplayText");
				Add<Button>("AchievementsButton", "LocalSaveButton", "CloudSaveButton", "CloudRestoreButton");
				Add<Slider>("MusicVolumeSlider");
				new GameObject("NoMusic");
				foreach (string clip in new[] { "Bad Ass", "Better Days", "Country Boy", "Epic", "Relaxing", "Sad Day", "Tomorrow", "Ukulele" }) {
					Add<Button>("Button - " + clip).AddComponent<Image>();
				}
				script = new GameObject("SettingsCanvas").AddComponent<UpdateSettingsCanvas>();
				break;
			case "stats":
				Add<Text>("VersionText", "CashOnHand", "SoopsOnHand", "LifetimeGoldEarned", "LifetimeScoopsEarned", "TokensUnlocked",
					"CurrentTokensOnScreen", "LifetimeTokensCollected", "LifetimeGoldSpent", "LifetimeScoopsSpent", "LifetimeTimePlayed",
					"NumberOfResets", "HighestLevelAchieved", "NewRainbowTokens", "TotalRainbowTokensCollected", "BonusPerRainbowToken",
					"TotalRainbowTokensBonus", "NextRainbowLevel");
				for (int i = 0; i < 3; i++) {
					new GameObject("MovingToken").tag = "MovingToken";
				}
				script = new GameObject("StatsCanvas").AddComponent<UpdateStatsCanvas>();
				break;
			default:
				throw new ArgumentException("Unknown canvas: " + canvas);
		}
		Call(script, "Start");
		return script;
	}

	/// <summary>Runs Update once a frame, each frame 1/60 s long.</summary>
	public static void RunFrames(MonoBehaviour script, int frames) {
		for (int frame = 0; frame < frames; frame++) {
			Time.deltaTime = 1f / 60f;
			Call(script, "Update");
		}
	}

	/// <summary>One line: the name and whatever of text, interactable, alpha, sprite, value, hidden and scale it has.</summary>
	private static string Describe(GameObject obj) {
		string line = obj.name;
		Text text = obj.GetComponentInChildren<Text>();
		if (text != null) {
			line += " text=\"" + (text.text ?? string.Empty).Replace("\n", "\\n") + "\"";
		}
		Button button = obj.GetComponent<Button>();
		if (button != null) {
			line += " interactable=" + button.interactable;
		}
		CanvasGroup group = obj.GetComponent<CanvasGroup>();
		if (group != null) {
			line += " alpha=" + group.alpha;
		}
		Image image = obj.GetComponent<Image>();
		if (image != null) {
			line += " sprite=" + (image.sprite == null ? "none" : image.sprite.name);
		}
		Slider slider = obj.GetComponent<Slider>();
		if (slider != null) {
			line += " value=" + slider.value;
		}
		if (!obj.activeSelf) {
			line += " hidden";
		}
		if (obj.transform.localScale.x != 1f) {
			line += " scale=" + obj.transform.localScale.x;
		}
		return line;
	}

	private static GameObject Add<T>(params string[] names) where T : Component, new() {
		GameObject obj = null;
		foreach (string name in names) {
			obj = new GameObject(name);
			obj.AddComponent<T>();
		}
		return obj;
	}

	/// <summary>BuyUpgrade01 on, each a Button with its price in a child Text.</summary>
	private static void AddBuyButtons(int count) {
		for (int i = 1; i <= count; i++) {
			Add<Text>("Text").transform.SetParent(Add<Button>("BuyUpgrade" + i.ToString("D2")).transform);
		}
	}

	private static void Call(MonoBehaviour script, string message) {
		MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(script, null);
	}
}
