/*
 * Runs the place-items mini-game. Init keeps a random number of item-target pairs between the
 * config min and max, deactivating the rest and giving the kept pairs sequential ids. Each
 * completed pair is removed, progress is recomputed, and the game ends when none remain. The end
 * plays particles and shows a popup three seconds later. A timer, reset on each completion, shows
 * a hint for a random remaining pair every HelpWaitTime seconds.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Games.PlaceItems
{
	public sealed class PlaceItemsGameController : AbstractGameController<PlaceItemsGameController, PlaceItemsConfig>
	{
		#region Serialized variables
		[SerializeField]
		private List<PlaceItemsSpawnData> _itemsSpawnData = new List<PlaceItemsSpawnData>();

		[SerializeField]
		private ScrollableArea _scrollableArea;

		[SerializeField]
		private List<ParticleSystem> _endGameParticles = new List<ParticleSystem>();
		#endregion

		#region Fields
		private float _helpWaitTimer;
		private int _itemsCount;
		#endregion

		#region Properties
		public List<PlaceItemsSpawnData> ItemsSpawnData
		{
			get
			{
				return _itemsSpawnData;
			}
		}

		public ScrollableArea ScrollableArea
		{
			get
			{
				return _scrollableArea;
			}
		}
		#endregion

		#region Methods
		protected override PlaceItemsConfig LoadMiniGameConfig()
		{
			return FileManager.LoadConfigFromResources<PlaceItemsConfig>("Games/GamePlaceItemsConfig");
		}

		protected override void OnInitGame()
		{
			// The max is inclusive because the integer Range excludes its upper bound; e.g. min 3
			// and max 5 pick 3, 4 or 5.
			_itemsCount = UnityEngine.Random.Range(Configs.MinCountItems, Configs.MaxCountItems + 1);

			// Removes random pairs until only _itemsCount remain; if the config asks for more than
			// exist, all stay active and _itemsCount becomes their number.
			while (_itemsCount < _itemsSpawnData.Count)
			{
				PlaceItemsSpawnData itemSpawnData = _itemsSpawnData.RemoveRandomItem();
				itemSpawnData.Deactivate();
			}
			_itemsCount = _itemsSpawnData.Count;

			int itemId = 0;
			// Ids run 0, 1, 2 in list order, and a pair's item and target receive the same id.
			_itemsSpawnData.ForEach(a => a.Activate(itemId++));
		}

		protected override void OnStartGame()
		{
			base.OnStartGame();

			SoundItemManager.PlayLocalizedSound(new List<string> { "Audio.Games.PlaceItem.Enter1", "Audio.Games.PlaceItem.Enter2" }.GetRandomItem());
		}

		public void CompleteItem(PlaceItemsTarget itemTarget)
		{
			// Targets not in the list, such as completed or deactivated ones, are ignored.
			PlaceItemsSpawnData placeItemSpawnData = _itemsSpawnData.Find(a => a.Target == itemTarget);

			if (placeItemSpawnData != null)
			{
				_itemsSpawnData.Remove(placeItemSpawnData);
				CheckGameOver();
				SceneController<GamesCharactersController>.Instance.ShowPraise();
			}
		}

		private void CheckGameOver()
		{
			_helpWaitTimer = 0;
			// E.g. four items with one left gives 1 - 1/4 = 0.75.
			Progress = 1 - (float)_itemsSpawnData.Count / _itemsCount;
			if (_itemsSpawnData.Count > 0)
			{
				return;
			}

			GameOver();
		}

		protected override void Update()
		{
			_helpWaitTimer += Time.deltaTime;
			if (_helpWaitTimer >= Configs.HelpWaitTime)
			{
				_helpWaitTimer = 0;
				ShowHelp();
			}
		}

		private void ShowHelp()
		{
			if (_itemsSpawnData.Count > 0)
			{
				PlaceItemsSpawnData spawnData = _itemsSpawnData.GetRandomItem();
				// The item shows the hint and is given its own target.
				spawnData.Item.ShowHelp(spawnData.Target);
			}
		}

		protected override void OnEndGame()
		{
			_endGameParticles.ForEach(a => a.Play());

			Invoke("ShowPopup", 3);
		}
		#endregion
	}

	[Serializable]
	public class PlaceItemsSpawnData
	{
		#region Serialized variables
		[SerializeField]
		private PlaceItemsDragObject _item;

		[SerializeField]
		private PlaceItemsTarget _target;
		#endregion

		#region Properties
		public PlaceItemsDragObject Item
		{
			get
			{
				return _item;
			}
		}

		public PlaceItemsTarget Target
		{
			get
			{
				return _target;
			}
		}
		#endregion

		#region Methods
		public void Activate(int id)
		{
			_item.Activate(id);
			_target.Activate(id);
		}

		public void Deactivate()
		{
			_item.Deactivate(_target);
			_target.Deactivate();
		}
		#endregion
	}

	[Serializable]
	public class PlaceItemsConfig
	{
		#region Serialized variables
		/// <summary>
		/// Private fields filled from JSON; the JsonIgnore properties below expose them read-only.
		/// </summary>
		[JsonProperty]
		private int _helpWaitTime;

		[JsonProperty]
		private float _helpMoveSpeed;

		[JsonProperty]
		private int _minCountItems;

		[JsonProperty]
		private int _maxCountItems;
		#endregion

		#region Properties
		[JsonIgnore]
		public int HelpWaitTime
		{
			get
			{
				return _helpWaitTime;
			}
		}

		[JsonIgnore]
		public float HelpMoveSpeed
		{
			get
			{
				return _helpMoveSpeed;
			}
		}

		[JsonIgnore]
		public int MinCountItems
		{
			get
			{
				return _minCountItems;
			}
		}

		[JsonIgnore]
		public int MaxCountItems
		{
			get
			{
				return _maxCountItems;
			}
		}
		#endregion
	}
}
