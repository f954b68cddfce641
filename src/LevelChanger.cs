using System;
using System.Collections;
using LevelChangerFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads levels by LevelId through LevelsConfig, optionally behind the loading screen, which it
/// keeps (from the GUI/Loadscreen prefab) across scenes. A load asked for while another runs is
/// ignored.
/// </summary>
public class LevelChanger : SingletonMonoBehaviour<LevelChanger>
{
	private const string LoadscreenResourcesPath = "GUI/Loadscreen";

	private static LevelData _currentLevel;

	private bool _isLoading;

	public static event Action OnLoadScreenShow;

	public static event Action OnLoadScreenHide;

	/// <summary>
	/// The level being loaded or shown. Outside a load it follows the active scene, so a scene
	/// opened directly (the first one) is known too.
	/// </summary>
	public static LevelData CurrentLevel
	{
		get
		{
			string sceneName = SceneManager.GetActiveScene().name;
			if (_currentLevel == null || (!Instance._isLoading && _currentLevel.LevelName != sceneName))
			{
				_currentLevel = Instance.LevelChangerDictionary.GetDataByLevelName(sceneName);
			}
			return _currentLevel;
		}
	}

	/// <summary>
	/// Name of the scene that was active before the latest load.
	/// </summary>
	public static string LastLoadedSceneName { get; private set; }

	public LevelChangerDictionary LevelChangerDictionary { get; private set; }

	public LoadscreenManager Loadscreen { get; private set; }

	protected override void OnAwake()
	{
		LevelChangerDictionary = new LevelChangerDictionary();
		GameObject loadscreen = Instantiate(Resources.Load(LoadscreenResourcesPath)) as GameObject;
		loadscreen.transform.SetParent(transform);
		Loadscreen = loadscreen.GetComponentInChildren<LoadscreenManager>();
	}

	/// <summary>
	/// stopSounds silences the scene being left (e.g. a game quit by its back button) before the
	/// loading screen starts.
	/// </summary>
	public void StartLoadLevel(LevelId level, bool showLoadscreen, bool stopSounds = false)
	{
		LevelData levelData = LevelChangerDictionary.GetObject(level);
		if (_isLoading || levelData == null)
		{
			return;
		}

		_isLoading = true;
		if (stopSounds)
		{
			SoundItemManager.StopAll();
		}
		StartCoroutine(LoadLevel(levelData, showLoadscreen));
	}

	private IEnumerator LoadLevel(LevelData levelData, bool showLoadscreen)
	{
		if (showLoadscreen)
		{
			if (OnLoadScreenShow != null)
			{
				OnLoadScreenShow();
			}
			yield return new WaitForSeconds(Loadscreen.Show());
		}

		LastLoadedSceneName = SceneManager.GetActiveScene().name;
		_currentLevel = levelData;
		SceneManager.LoadScene(levelData.LevelName);
		// The scene is swapped at the end of this frame.
		yield return null;

		if (showLoadscreen)
		{
			yield return new WaitForSeconds(Loadscreen.Hide());
			if (OnLoadScreenHide != null)
			{
				OnLoadScreenHide();
			}
		}
		_isLoading = false;
	}
}
