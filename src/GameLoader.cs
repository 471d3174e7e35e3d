using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The program's start, in scene "Entrence": it loads the player's save and opens the menu. It
/// also hosts delayed calls of the store that must outlive a scene load, so it keeps itself across
/// loads.
/// </summary>
public class GameLoader : DRAVATROSingleManager<GameLoader>
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		DRAVATROSingletone<PlayerData>.Instance.Load();
		NetworkUtils.Rtm = new GameServices();
		DRAVATROPurchaseManager.Instance = new DeviceStorePurchase();
		DRAVATROPurchaseManager.Instance.Initialize(DRAVATROSingletone<PlayerData>.Instance);
	}

	private void Start()
	{
		SceneManager.LoadScene("Menu");
	}
}
