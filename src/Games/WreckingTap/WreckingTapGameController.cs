/*
 * Runs the tap game. Init loads every room prefab from a Resources folder, places a random one
 * under worldParent and disables all its objects. Start runs a loop that shows a random idle
 * object after each interval. CatchThing praises, pauses spawning and passes the tapped object to
 * the net. CatchComplete sends it to the jar, and AddToJarComplete lifts the pause. While
 * spawnPause is set, the loop keeps ticking but shows nothing.
 */
namespace Games.WreckingTap
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class WreckingTapGameController : AbstractGameController<WreckingTapGameController, WreckingTapConfig>
    {
        [SerializeField]
        private WreckingTapNetTrapController wreckingNet;
        [SerializeField]
        private WreckingTapJarController wreckingJar;
        [SerializeField]
        private Transform worldParent;
        [SerializeField]
        private float timeBetweenShowWreckingObjects = 1.3f;
        private const string RoomsPath = "MiniGames/WreckingTap";
        private WreckingTapRoomController room;
        private bool spawnPause = false;
        private float downTime;

        protected override WreckingTapConfig LoadMiniGameConfig()
        {
            return null;
        }

        protected override void OnInitGame()
        {
            // Every GameObject under the folder counts as a room candidate, and GetComponent
            // expects the chosen one to carry WreckingTapRoomController.
            List<GameObject> roomPrefabs = Resources.LoadAll<GameObject>(RoomsPath).ToList();
            GameObject newRoom = GameObject.Instantiate(roomPrefabs.GetRandomItem());
            newRoom.transform.parent = worldParent;
            newRoom.transform.localPosition = Vector3.zero;
            this.room = newRoom.GetComponent<WreckingTapRoomController>();
            // Disabling every object first leaves them all idle, so InProgress is false and the
            // loop may pick any of them.
            this.room.WreckingObjects.ForEach(obj => obj.Disable());

            SoundItemManager.PlayLocalizedSound("Audio.Games.BugCatcher.Enter");
        }


        protected override void OnStartGame()
        {
            StartCoroutine("ShowWrechingThings");
        }

        protected override void OnEndGame()
        {
            // Calls ShowPopup by name two seconds after the game ends.
            Invoke("ShowPopup", 2);
        }

        public void CatchThing(WreckingObject target)
        {
            SceneController<GamesCharactersController>.Instance.ShowPraise();
            // Spawning stays paused until AddToJarComplete, so only the caught object is active
            // while the net and jar run.
            spawnPause = true;
            wreckingNet.Catch(target);
        }

        public void CatchComplete()
        {
            wreckingJar.AddObjToJar();
        }

        public void AddToJarComplete()
        {
            spawnPause = false;
        }

        public void EndGame()
        {
            StateController.ChangeGameState(GameStates.end);
        }

        IEnumerator ShowWrechingThings()
        {
            while (true)
            {
                // The wait comes before each check, so the first object appears one interval after
                // start (1.3 seconds by default). A paused tick still uses up a full interval.
                yield return new WaitForSeconds(timeBetweenShowWreckingObjects);
                if (!spawnPause)
                {
                    // With every object busy the list is empty and the pick null, so none is shown.
                    var idleObjects = room.WreckingObjects.FindAll(obj => !obj.InProgress());
                    WreckingObject wreckingObj = idleObjects.GetRandomItem();
                    if (wreckingObj != null)
                        wreckingObj.Show();
                }
            }
        }
    }
}
