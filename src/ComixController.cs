/*
 * Plays a three-slide intro comic and then loads the menu map. On the first run, tracked by a
 * persisted flag, it pans across the city while levels pop in, then crosses to the heroes slide,
 * with the skip buttons disabled. Later runs start at the heroes slide with skipping enabled. Each
 * step starts the next one, through Invoke delays, tween OnComplete callbacks, a sound-finished
 * callback and coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using DG.Tweening;

public class ComixController : MonoBehaviour
{
    SerializedPrefsBool firstShowComix;
	[SerializeField] List<tk2dUIItem> skipButtons;

	[SerializeField] string firstSlideAudioID = "Audio.Comics.Page1.LotOfIncident";
	[SerializeField] string secondSlideStartAudioID = "Audio.Comics.Page2.TownNeedHero";
	[SerializeField] string secondSlideEndAudioID = "Audio.Comics.Page2.LeadTheQuamedor";
	[SerializeField] string thirdSlideAudioID = "Audio.Comics.Page3.QuamedorRescue";

    [SerializeField] Transform city;
    [SerializeField] Transform heroes;
    [SerializeField] Transform readyForHelp;

    [SerializeField] Transform heroesCameraPosLeft;
    [SerializeField] Transform heroesCameraPosRight;

    [SerializeField] tk2dCamera tk2dCamera;
    Transform cameraTR;
    Vector2 cameraSize;

	[SerializeField] List<Transform> levels = new List<Transform>();

    [SerializeField] tk2dSprite thirdSlideCameraDarkScreen;
    [SerializeField] tk2dSprite darkScreen;
    [SerializeField] List<tk2dSprite> fixiSign;
    [SerializeField] List<tk2dSprite> quamedor;
    [SerializeField] List<tk2dTextMesh> fixiNames;
    [SerializeField] List<tk2dTextMesh> fixiNamesShadow;
    [SerializeField] List<string> fixiNamesAudioID;
    [SerializeField] List<Transform> thirdSlideHelpSigns;

    void OnEnable()
    {
        // The flag defaults to true, so the full comic plays when nothing is saved yet. It is
        // created here because Start reads it, and Unity runs OnEnable before Start.
        firstShowComix = new SerializedPrefsBool("FirstShowComix", true);
        city.gameObject.SetActive(false);
        heroes.gameObject.SetActive(false);
        readyForHelp.gameObject.SetActive(false);
        // Signs, heroes and names start fully transparent so the later slides can fade them in.
        fixiSign.ForEach(obj => obj.SetAlpha(0));
        quamedor.ForEach(obj => obj.SetAlpha(0));
        fixiNames.ForEach(obj => obj.SetAlpha(0));
        fixiNamesShadow.ForEach(obj => obj.SetAlpha(0));
    }

	void Start()
	{
		SoundItemManager.PlaySound("bg_music1", "music");

        cameraTR = tk2dCamera.transform;
        // The screen width is stored so the camera can be offset by half of it. This lines an edge
        // of the view up with a marker transform.
        cameraSize = tk2dCamera.ScreenExtents.size;

        if (firstShowComix.Value)
        {
            skipButtons.ForEach(butt => butt.enabled = false);
            ShowFirstSlide();
            Invoke("CameraMovement", 3);
            // The flag is cleared as soon as the first show begins, so the full version does not
            // play again even if this run is interrupted.
            firstShowComix.Value = false;
        }
        else
        {
            skipButtons.ForEach(butt => butt.enabled = true);
            ShowSecondComixAgain();
            Invoke("CameraMovementSecondSlide", 3);
        }
    }

    void CameraMovement()
    {
        StartCoroutine(ShowLevels());

        SoundItemManager.PlayLocalizedSound(firstSlideAudioID, string.Empty);

        // SetSpeedBased turns 5.5 and 4 into speeds in units per second rather than durations. The
        // vertical move starts only after the horizontal one ends, and ShowFixiSign runs only
        // after the vertical move.
        cameraTR.DOLocalMoveX(27.32f, 5.5f).SetSpeedBased().SetDelay(1).SetEase(Ease.Linear).OnComplete(() =>
        cameraTR.DOLocalMoveY(7.68f, 4).SetSpeedBased().OnComplete(() => ShowFixiSign()).SetEase(Ease.InOutCubic));
    }

    void ShowFirstSlide()
    {
        city.gameObject.SetActive(true);
    }

	IEnumerator ShowLevels()
	{
		yield return new WaitForSeconds(.5f);
		// Each level is shrunk to zero, waits 0.11s, then grows to full size over 0.5s with an
		// overshoot. A 0.55s gap follows, so each level takes about 0.66s.
		for(int i = 0; i < levels.Count; i++)
        {
			levels[i].localScale = Vector3.zero;
			yield return new WaitForSeconds(0.11f);
			levels[i].DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
			yield return new WaitForSeconds(0.55f);
		}
		yield return new WaitForEndOfFrame();

	}

    void ShowFixiSign()
    {
        fixiSign.ForEach(obj => obj.SetAlpha(1, 0.2f).SetDelay(0.5f));
        ShowSecondSlide();
    }

    void ShowSecondSlide()
    {
        darkScreen.SetAlpha(1, 0.5f).SetDelay(2).OnComplete(() =>
        {
            city.gameObject.SetActive(false);
            heroes.gameObject.SetActive(true);
            // Adding half the screen width puts the view's left edge on the left marker. For
            // example, a marker at x=0 with a width of 20 gives a camera x of 10.
            cameraTR.position = new Vector3(heroesCameraPosLeft.position.x + cameraSize.x / 2, heroesCameraPosLeft.position.y, cameraTR.position.z);
            darkScreen.SetAlpha(0, 0.5f).OnComplete(() => CameraMovementSecondSlide());
        });
    }

    void ShowSecondComixAgain()
    {
        darkScreen.SetAlpha(0, 0);
        heroes.gameObject.SetActive(true);
        cameraTR.position = new Vector3(heroesCameraPosLeft.position.x + cameraSize.x / 2, heroesCameraPosLeft.position.y, cameraTR.position.z);
    }

    void CameraMovementSecondSlide()
    {
        // The heroes and the pan start only after the opening voice line finishes, through the
        // callback.
        SoundItemManager.PlayLocalizedSound(secondSlideStartAudioID, string.Empty, () =>
        {
            Debug.Log("start coroutine");
            StartCoroutine(ShowHeroesLoop());
            // Subtracting half the width brings the view's right edge onto the right marker.
            cameraTR.DOMoveX(heroesCameraPosRight.position.x - cameraSize.x / 2, 2).SetDelay(1).SetEase(Ease.Linear);
        });
    }

	IEnumerator ShowHeroesLoop()
    {
        Debug.Log("coroutine working");
        // fixiNames, fixiNamesShadow and fixiNamesAudioID are indexed by the same i, so each needs
        // at least quamedor.Count entries.
        for (int i = 0; i < quamedor.Count; i++)
        {
            quamedor[i].SetAlpha(1, 0.3f);
			SoundItemManager.PlayLocalizedSound(fixiNamesAudioID[i], string.Empty);

			yield return new WaitForSeconds(.2f);
			fixiNames[i].transform.localScale = Vector3.one * 1.5f;
            fixiNames[i].transform.DOScale(Vector3.one, 0.3f);
            fixiNames[i].SetAlpha(1, 0);
            fixiNamesShadow[i].SetAlpha(1, 0);

            yield return new WaitForSeconds(0.6f);
        }
		yield return new WaitForEndOfFrame();
        // The third slide begins only after every hero has been shown.
        ShowThirdSlide();

    }

    void ShowThirdSlide()
    {
        darkScreen.SetAlpha(1, 0.5f).SetDelay(2).OnComplete(() =>
        {
            heroes.gameObject.SetActive(false);
            readyForHelp.gameObject.SetActive(true);
            // The main camera is switched off here, so the third slide is seen without it.
            cameraTR.gameObject.SetActive(false);
            thirdSlideCameraDarkScreen.SetAlpha(0, 0.5f).OnComplete(() => ShowFixiHelpSign());
        });
    }

    void ShowFixiHelpSign()
    {
		SoundItemManager.PlayLocalizedSound(thirdSlideAudioID, string.Empty);
        for (int i = 0; i < thirdSlideHelpSigns.Count; i++)
        {
            // Each sign's delay grows by 0.2s per index, giving 0.2, 0.4, 0.6 and so on, so the
            // signs slide to their local origin one after another.
            thirdSlideHelpSigns[i].DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.OutBack).SetDelay(0.2f * i + 0.2f);
        }
        // The level change waits a fixed 2.5s, whatever the number of signs.
        Invoke("ChangeLevel", 2.5f);
    }

    void ChangeLevel()
    {
        SingletonMonoBehaviour<LevelChanger>.Instance.StartLoadLevel(LevelId.MenuMap, true, false);
    }
}
