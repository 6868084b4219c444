/*
 * Pause, rules, replay and exit UI for the mini-game. Status.onPause, which the cards check,
 * follows whether the menu or rules panel is showing. Losing focus opens the pause menu. Quitting
 * saves the levels and records the mini-game as the last scene.
 */
using UnityEngine;
using UnityEngine.UI;

    public class MiniGame_MenuPause : MonoBehaviour
    {
        public GameObject menu;
        public GameObject replay;
        public GameObject toMap;
        public GameObject rules;
        public Text rulesText;
        public string defaultTextKey;
        public string finishTextKey;
        // Use this for initialization
        void Start()
        {
            // The last pack gets the finish rules text; every other pack gets the default one.
            rulesText.text = Localizator.fGetText(LVL.gate.PackSelect == LVL.gate.PackCount - 1 ? finishTextKey : defaultTextKey);

            // The rules open on their own only until some mini-game has been completed.
            for (int i = 0; i < LVL.gate.MiniGame.Length; i++)
                if(LVL.gate.MiniGame[i])
                    return;

            fShowRules(true);
        }

        public void fShowMenu(bool b)
        {
            menu.SetActive(b);
            Status.onPause = b;
        }

        public void fShowReplay(bool b)
        {
            replay.SetActive(b);
        }

        public void fReplay()
        {
            // Status.onPause is static, so it is cleared before a scene load to keep the next
            // scene from starting paused.
            Status.onPause = false;
            SceneManager.fLoadScene(Scenes.miniGame);
        }

        public void fShowToMap(bool b)
        {
            toMap.SetActive(b);
        }

        public void fToMap()
        {
            Status.onPause = false;
            SceneManager.fLoadScene(Scenes.map);
        }

        public void fShowRules(bool b)
        {
            rules.SetActive(b);
            Status.onPause = b;
        }

        void OnApplicationFocus(bool b)
        {
            if (!b)
                fShowMenu(true);
        }

        void OnApplicationQuit()
        {
            ProfilerSaver.fSaveLevels();
            ProfilerSaver.fSaveFile();
            ProfilerLevelProgress.fSaveLastScene("MiniGame");
            Destroy(this);
        }
    }
