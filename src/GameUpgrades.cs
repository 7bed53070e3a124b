/// <summary>
/// One entry of MainController.gameUpgradeList: its number, its currency ("T" gold, "S" scoops) and
/// its level.
/// </summary>
public class GameUpgrades {
	public int upgradeNumber;
	public string currencyFlag;
	public int currentLevel;
	public int maxLevel;
}
